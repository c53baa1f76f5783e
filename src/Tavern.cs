/*
 * A serializable tavern whose upgrade levels are bought with player gold and feed bonus values
 * through Common.TavernUpgrades. Each Upgrade method follows the same steps: it checks the level
 * cap and that the player has enough gold, deducts the cost for the current level, raises the
 * level, and adds the tavern-level gain for the new level. Tavern level is capped at 60 and pushed
 * to the UI on every change. PathManager stores a Tavern in the run save and replaces it with a
 * new one on restart.
 */
using UnityEngine;

[System.Serializable]
public class Tavern
{
    private int bonusCharacterSwipes;
    private int bonusQuestSwipes;
    private int matchChanceUpgrades;
    private int friendStayingUpgrades;
    private int superLikeUpgrades;
    private int bonusSuccessUpgrades;
    private int bonusCharacterLevelsUpgrade;
    /// <summary>
    /// A new tavern starts at level 5, not 0.
    /// </summary>
    private int level = 5;
    /// <summary>
    /// This is the shared cap for every upgrade except quest swipes, which stop at 1.
    /// </summary>
    private int maxUpgradeLevel = 3;

    public void InitTavern()
    {
        
    }

    public int tavernLevel
    {
        get { return level; }
        // Values above 60 are clamped, so large level gains past the cap are lost. The UI always
        // receives the clamped value.
        set
        {
            level = value;
            if(level > 60)
            {
                level = 60;
            }
            UIManager.Instance.UpdateTavernLevel(level);
        }
    }

    /// <summary>
    /// Only reports the tavern level and the player tier to the achievement checker, when one
    /// exists. It changes no state.
    /// </summary>
    public void UpgradeTavern()
    {
        Debug.LogError("not sure why upgrade tavern is being called, this is old");
        if (AchievementChecker.Instance != null)
        {
            AchievementChecker.Instance.UpgradeTavern(tavernLevel, GameManager.Instance.getPlayer.getSetTier);
        }
    }

    public int TavernUpgradeCost
    {
        // The cost scales linearly with tavern level. For example, level 5 costs 1250 and level 60
        // costs 15000.
        get { return Mathf.FloorToInt(tavernLevel * 250); }
    }

    #region Bonus Character Swipes
    public int getBonusCharacterSwipes
    {
        // Returns the bonus computed from the upgrade level, not the level itself;
        // getBonusCharacterSwipesLevel returns the level.
        get { return Common.TavernUpgrades.BonusCharacterSwipesValue(bonusCharacterSwipes); }
    }

    public int getBonusCharacterSwipesLevel
    {
        get { return bonusCharacterSwipes; }
    }

    public int BonusCharacterSwipesCost
    {
        get { return Common.TavernUpgrades.CommonUpgradeCost(bonusCharacterSwipes); }
    }

    public void UpgradeBonusCharacterSwipes()
    {
        // The cost is computed for the level before the increment, so the check and the deduction
        // below use the same value.
        if (bonusCharacterSwipes < maxUpgradeLevel && GameManager.Instance.getPlayer.getSetGold >= Common.TavernUpgrades.CommonUpgradeCost(bonusCharacterSwipes))
        {
            // Deducting through the gold setter also refreshes the gold display.
            GameManager.Instance.getPlayer.getSetGold -= Common.TavernUpgrades.CommonUpgradeCost(bonusCharacterSwipes);
            bonusCharacterSwipes++;
            // The tavern-level gain is looked up for the new level, after the increment.
            tavernLevel += Common.TavernUpgrades.TavernLevelGain(bonusCharacterSwipes);
        }
    }
    #endregion

    #region Quest Swipes
    public int getBonusQuestSwipes
    {
        // This returns the stored level itself, the same value as getBonusQuestSwipesLevel.
        get { return bonusQuestSwipes; }
    }

    public int getBonusQuestSwipesLevel
    {
        get { return bonusQuestSwipes; }
    }

    public int BonusQuestSwipesCost
    {
        get { return Common.TavernUpgrades.CommonUpgradeCost(bonusQuestSwipes); }
    }

    public void UpgradeBonusQuestSwipes()
    {
        // Quest swipes can be bought only once, since the level must be below 1.
        if (bonusQuestSwipes < 1 && GameManager.Instance.getPlayer.getSetGold >= Common.TavernUpgrades.CommonUpgradeCost(bonusQuestSwipes))
        {
            GameManager.Instance.getPlayer.getSetGold -= Common.TavernUpgrades.CommonUpgradeCost(bonusQuestSwipes);
            bonusQuestSwipes++;
            tavernLevel += Common.TavernUpgrades.TavernLevelGain(bonusQuestSwipes);
        }
    }
    #endregion

    #region Match Chance
    public int getMatchUpgrades
    {
        get { return matchChanceUpgrades; }
    }

    public int MatchUpgradeCost
    {
        get { return Common.TavernUpgrades.CommonUpgradeCost(matchChanceUpgrades); }
    }

    public void UpgradeMatchChance()
    {
        // Match chance follows the shared pattern: cap at maxUpgradeLevel, price for the current
        // level, gain for the new level.
        if (matchChanceUpgrades < maxUpgradeLevel && GameManager.Instance.getPlayer.getSetGold >= Common.TavernUpgrades.CommonUpgradeCost(matchChanceUpgrades))
        {
            GameManager.Instance.getPlayer.getSetGold -= Common.TavernUpgrades.CommonUpgradeCost(matchChanceUpgrades);
            
            matchChanceUpgrades++;
            tavernLevel += Common.TavernUpgrades.TavernLevelGain(matchChanceUpgrades);
        }
    }
    #endregion

    #region Friend Staying
    public int getFriendUpgrades
    {
        get { return friendStayingUpgrades; }
    }

    public int FriendUpgradeCost
    {
        get { return Common.TavernUpgrades.CommonUpgradeCost(friendStayingUpgrades); }
    }

    public void UpgradeFriendChance()
    {
        // An upgrade is refused without any message when the cap is reached or gold is short.
        if (friendStayingUpgrades < maxUpgradeLevel && GameManager.Instance.getPlayer.getSetGold >= Common.TavernUpgrades.CommonUpgradeCost(friendStayingUpgrades))
        {
            GameManager.Instance.getPlayer.getSetGold -= Common.TavernUpgrades.CommonUpgradeCost(friendStayingUpgrades);
            friendStayingUpgrades++;
            tavernLevel += Common.TavernUpgrades.TavernLevelGain(friendStayingUpgrades);
        }
    }
    #endregion

    #region Super Like Cost
    public float getSuperLikeUpgrades
    {
        // This returns the cost multiplier derived from the level, as a float.
        get { return Common.TavernUpgrades.SuperLikeCostMulti(superLikeUpgrades); }
    }

    public int getSuperLikeUpgradeLevel
    {
        get { return superLikeUpgrades; }
    }


    public int SuperLikeUpgradeCost
    {
        get { return Common.TavernUpgrades.CommonUpgradeCost(superLikeUpgrades); }
    }

    public void UpgradeSuperLikeCost()
    {
        // Super-like upgrades share the common cost curve with the other upgrades.
        if (superLikeUpgrades < maxUpgradeLevel && GameManager.Instance.getPlayer.getSetGold >= Common.TavernUpgrades.CommonUpgradeCost(superLikeUpgrades))
        {
            GameManager.Instance.getPlayer.getSetGold -= Common.TavernUpgrades.CommonUpgradeCost(superLikeUpgrades);
            superLikeUpgrades++;
            tavernLevel += Common.TavernUpgrades.TavernLevelGain(superLikeUpgrades);
        }
    }
    #endregion

    #region BonusSuccessUpgrade
    public float getBonusSuccessUpgrades
    {
        // This returns the bonus gold multiplier derived from the bonus-success level.
        get { return Common.TavernUpgrades.BonusGoldFromBonusSuccessMulti(bonusSuccessUpgrades); }
    }

    public int getBonusSuccessUpgradeLevel
    {
        get { return bonusSuccessUpgrades; }
    }

    public int BonusSuccessUpgradeCost
    {
        get { return Common.TavernUpgrades.CommonUpgradeCost(bonusSuccessUpgrades); }
    }

    public void UpgradeBonusSuccess()
    {
        // Bonus success uses the same check, deduct, increment and level-gain order as the other
        // upgrades.
        if (bonusSuccessUpgrades < maxUpgradeLevel && GameManager.Instance.getPlayer.getSetGold >= Common.TavernUpgrades.CommonUpgradeCost(bonusSuccessUpgrades))
        {
            GameManager.Instance.getPlayer.getSetGold -= Common.TavernUpgrades.CommonUpgradeCost(bonusSuccessUpgrades);
            bonusSuccessUpgrades++;
            tavernLevel += Common.TavernUpgrades.TavernLevelGain(bonusSuccessUpgrades);
        }
    }
    #endregion

    #region BonusCharacterLevelsUpgrade
    public int getBonusCharacterUpgrades
    {
        // The bonus levels are derived from the upgrade level through the friend-upgrade formula.
        get { return Common.TavernUpgrades.BonusLevelsFromFriendUpgrade(bonusCharacterLevelsUpgrade); }
    }

    public int getBonusCharacterUpgradeLevel
    {
        get { return bonusCharacterLevelsUpgrade; }
    }

    public int BonusCharacterUpgradeCost
    {
        get { return Common.TavernUpgrades.CommonUpgradeCost(bonusCharacterLevelsUpgrade); }
    }

    public void UpgradeBonusCharacter()
    {
        // This is the last upgrade. It also caps at maxUpgradeLevel, which is 3.
        if (bonusCharacterLevelsUpgrade < maxUpgradeLevel && GameManager.Instance.getPlayer.getSetGold >= Common.TavernUpgrades.CommonUpgradeCost(bonusCharacterLevelsUpgrade))
        {
            GameManager.Instance.getPlayer.getSetGold -= Common.TavernUpgrades.CommonUpgradeCost(bonusCharacterLevelsUpgrade);
            bonusCharacterLevelsUpgrade++;
            tavernLevel += Common.TavernUpgrades.TavernLevelGain(bonusCharacterLevelsUpgrade);
        }
    }
    #endregion

}
