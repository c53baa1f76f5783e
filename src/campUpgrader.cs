/*
 * Drives the camp upgrade screen: it shows or hides itself, fills each group of upgrade buttons
 * from the tavern's current upgrade levels, and passes a chosen upgrade to the tavern. After an
 * upgrade it refreshes the affected buttons and the level and gold readouts. Init must run first,
 * because it stores the GameManager and post-adventure panel that every other method reads. Each
 * button receives this component with its label, cost, availability and upgrade type, and Upgrade
 * applies the type it is given.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;

public class CampUpgrader : MonoBehaviour {
    private GameManager myGM;
    private PostAdventurePanel mypanel;
    [SerializeField]
    private Sprite purchasedSprite;
    [SerializeField]
    private Sprite defaultSprite;
    [SerializeField]
    private CampUpgrade questSwipeUpgradeButton;
    [SerializeField]
    private TextMeshProUGUI CampLevelDisplay;
    [SerializeField]
    private TextMeshProUGUI CharacterLevelText;
    [SerializeField]
    private TextMeshProUGUI GoldText;
    /// <summary>
    /// Button labels are built as prefix, then the upgrade's value for that tier, then suffix.
    /// </summary>
    private string campLevelText = "Camp Level";
    private string questSwipeTextPrefix = "Adds +";
    private string questSwipeTextSuffix = " Quest Swipes";
    [SerializeField]
    private List<CampUpgrade> characterSwipeUpgradeButtons = new List<CampUpgrade>();
    private string characterSwipeTextPrefix = "Adds +";
    private string characterSwipeTextSuffix = " Character Swipes";
    [SerializeField]
    private List<CampUpgrade> superLikeUpgradeButtons = new List<CampUpgrade>();
    private string superLikeTextPrefix = "Lowered by ";
    private string superLikeTextSuffix = "%";
    [SerializeField]
    private List<CampUpgrade> bonusGoldUpgradeButtons = new List<CampUpgrade>();
    private string bonusGoldTextPrefix = "Increase by ";
    private string bonusGoldTextSuffix = "%";
    [SerializeField]
    private List<CampUpgrade> characterUpgradeButtons = new List<CampUpgrade>();
    private string characterUpgradeTextPrefix = "+";
    private string characterUpgradeTextSuffix = " Level";

    public Sprite getPurchasedSprite {
        get {
            return purchasedSprite;
        }
    }
    public Sprite getDefaultSprite {
        get {
            return defaultSprite;
        }
    }

    /// <summary>
    /// Acts as a toggle. When the object is hidden, it stores the references, refreshes every
    /// button and then shows itself; when it is already visible, it only hides. The references are
    /// assigned before UpdateUI because every refresh reads the tavern through myGM.
    /// </summary>
    public void Init(GameManager incGM, PostAdventurePanel incPanel) {
        if (!gameObject.activeSelf) {
            myGM = incGM;
            mypanel = incPanel;
            UpdateUI();
            gameObject.SetActive(true);
        } else {
            gameObject.SetActive(false);
        }
    }

    private void UpdateUI() {
        UpdateCharacterSwipeUI();
        UpdateBonusGoldUI();
        UpdateCharacterUpgradeUI();
        UpdateSuperLikeUI();
        UpdateQuestSwipeUI();
        UpdateNumericalUI();
    }

    private void UpdateNumericalUI() {
        CampLevelDisplay.text = myGM.getTavern.tavernLevel.ToString();
        // The character level readout is the player's tier times ten, so tier 3 shows 30.
        CharacterLevelText.text = (myGM.getPlayer.getSetTier * 10).ToString();
        GoldText.text = myGM.getPlayer.getSetGold.ToString();
        // Only a tavern level of exactly 60 turns the camp level text green; any other value shows
        // it white.
        if (myGM.getTavern.tavernLevel == 60) {
            CampLevelDisplay.color = Color.green;
        } else {
            CampLevelDisplay.color = Color.white;
        }
    }

    /// <summary>
    /// Each case upgrades the matching tavern stat and refreshes only that group of buttons. The
    /// unset and unknown types change nothing but still reach the refresh below.
    /// </summary>
    public void Upgrade(CampUpgradeType incType) {
        switch (incType) {
            case CampUpgradeType.unset:
                break;
            case CampUpgradeType.QuestSwipe:
                UpgradeQuestSwipes();
                break;
            case CampUpgradeType.CharacterSwipe:
                UpgradeCharacterSwipes();
                break;
            case CampUpgradeType.SuperLike:
                UpgradeSuperLikeCost();
                break;
            case CampUpgradeType.BonusGold:
                UpgradeBonusSuccessGold();
                break;
            case CampUpgradeType.CharacterLevel:
                UpgradeCharacterLevelBonus();
                break;
            default:
                break;
        }
        // Runs after every case, so the panel and the level and gold readouts refresh even when no
        // upgrade was applied.
        mypanel.UpdateFriendSuccessChance();
        UpdateNumericalUI();
    }

    private void UpgradeCharacterSwipes() {
        myGM.getTavern.UpgradeBonusCharacterSwipes();
        UpdateCharacterSwipeUI();
    }
    private void UpgradeQuestSwipes() {
        myGM.getTavern.UpgradeBonusQuestSwipes();
        UpdateQuestSwipeUI();
    }
    private void UpgradeMatchChance() {
        myGM.getTavern.UpgradeMatchChance();
    }
    private void UpgradeSuperLikeCost() {
        myGM.getTavern.UpgradeSuperLikeCost();
        UpdateSuperLikeUI();
    }
    private void UpgradeBonusSuccessGold() {
        myGM.getTavern.UpgradeBonusSuccess();
        UpdateBonusGoldUI();
    }
    private void UpgradeCharacterLevelBonus() {
        myGM.getTavern.UpgradeBonusCharacter();
        UpdateCharacterUpgradeUI();
    }

    private void UpdateCharacterSwipeUI() {
        string upgradeText = string.Empty;
        CampUpgradeAvailability availability = CampUpgradeAvailability.unAvailable;
        int upgradeLevel = myGM.getTavern.getBonusCharacterSwipesLevel;
        // Button i stands for tier i+1. Tiers below the stored level show as purchased, the tier
        // equal to the level is the only one available, and later tiers are locked. With level 2
        // and four buttons, buttons 0 and 1 are purchased, 2 is available and 3 is unavailable.
        for (int i = 0; i < characterSwipeUpgradeButtons.Count; i++) {
            upgradeText = characterSwipeTextPrefix + Common.TavernUpgrades.BonusCharacterSwipesValue(i + 1) + characterSwipeTextSuffix;
            if (i < upgradeLevel) {
                availability = CampUpgradeAvailability.purchased;
            } else if (i == upgradeLevel) {
                availability = CampUpgradeAvailability.available;
            } else {
                availability = CampUpgradeAvailability.unAvailable;
            }
            // The label uses the value for tier i+1, while the cost is looked up by the zero-based
            // index i; the other button groups pair them the same way.
            characterSwipeUpgradeButtons[i].Init(this, upgradeText, Common.TavernUpgrades.CommonUpgradeCost(i), availability, CampUpgradeType.CharacterSwipe);
        }
    }

    private void UpdateQuestSwipeUI() {
        // This group has a single button: its label always shows the tier-1 bonus and its price is
        // fixed at 450.
        string upgradeText = questSwipeTextPrefix + Common.TavernUpgrades.BonusQuestSwipes(1) + questSwipeTextSuffix;
        CampUpgradeAvailability availability = CampUpgradeAvailability.unAvailable;
        int upgradeLevel = myGM.getTavern.getBonusQuestSwipesLevel;
        // Any level other than zero counts as purchased, so this button is never shown locked.
        if (upgradeLevel == 0) {
            availability = CampUpgradeAvailability.available;
        } else {
            availability = CampUpgradeAvailability.purchased;
        }
        questSwipeUpgradeButton.Init(this, upgradeText, 450, availability, CampUpgradeType.QuestSwipe);
    }

    private void UpdateSuperLikeUI() {
        string upgradeText = string.Empty;
        CampUpgradeAvailability availability = CampUpgradeAvailability.unAvailable;
        int upgradeLevel = myGM.getTavern.getSuperLikeUpgradeLevel;
        for (int i = 0; i < superLikeUpgradeButtons.Count; i++) {
            // Turns the cost multiplier into a percentage reduction: a multiplier of 0.9 gives |90
            // - 100| = 10, shown as "Lowered by 10%". Abs keeps the figure positive for
            // multipliers below one.
            upgradeText = superLikeTextPrefix + Mathf.Abs(Common.TavernUpgrades.SuperLikeCostMulti(i + 1) * 100f - 100f) + superLikeTextSuffix;
            if (i < upgradeLevel) {
                availability = CampUpgradeAvailability.purchased;
            } else if (i == upgradeLevel) {
                availability = CampUpgradeAvailability.available;
            } else {
                availability = CampUpgradeAvailability.unAvailable;
            }
            superLikeUpgradeButtons[i].Init(this, upgradeText, Common.TavernUpgrades.CommonUpgradeCost(i), availability, CampUpgradeType.SuperLike);
        }
    }

    private void UpdateBonusGoldUI() {
        string upgradeText = string.Empty;
        CampUpgradeAvailability availability = CampUpgradeAvailability.unAvailable;
        int upgradeLevel = myGM.getTavern.getBonusSuccessUpgradeLevel;
        for (int i = 0; i < bonusGoldUpgradeButtons.Count; i++) {
            // There is no Abs here, so a multiplier of 1.25 reads "Increase by 25%" and a
            // multiplier below one would show a negative number.
            upgradeText = bonusGoldTextPrefix + (Common.TavernUpgrades.BonusGoldFromBonusSuccessMulti(i + 1) * 100f - 100f) + bonusGoldTextSuffix;
            if (i < upgradeLevel) {
                availability = CampUpgradeAvailability.purchased;
            } else if (i == upgradeLevel) {
                availability = CampUpgradeAvailability.available;
            } else {
                availability = CampUpgradeAvailability.unAvailable;
            }
            bonusGoldUpgradeButtons[i].Init(this, upgradeText, Common.TavernUpgrades.CommonUpgradeCost(i), availability, CampUpgradeType.BonusGold);
        }
    }

    private void UpdateCharacterUpgradeUI() {
        string upgradeText = string.Empty;
        CampUpgradeAvailability availability = CampUpgradeAvailability.unAvailable;
        int upgradeLevel = myGM.getTavern.getBonusCharacterUpgradeLevel;
        for (int i = 0; i < characterUpgradeButtons.Count; i++) {
            // Shows the bonus levels granted at tier i+1; a value of 2 reads "+2 Level".
            upgradeText = characterUpgradeTextPrefix + Common.TavernUpgrades.BonusLevelsFromFriendUpgrade(i + 1) + characterUpgradeTextSuffix;
            if (i < upgradeLevel) {
                availability = CampUpgradeAvailability.purchased;
            } else if (i == upgradeLevel) {
                availability = CampUpgradeAvailability.available;
            } else {
                availability = CampUpgradeAvailability.unAvailable;
            }
            characterUpgradeButtons[i].Init(this, upgradeText, Common.TavernUpgrades.CommonUpgradeCost(i), availability, CampUpgradeType.CharacterLevel);
        }
    }
}
