/*
 * Holds the player's gold, tier, rep, friend and difficulty for a run, and is serializable as a
 * whole. Every setter for gold, tier, rep and friend also pushes the new value to the UI manager.
 * For that reason, loading or resetting through these setters updates the display as a side
 * effect, while friendTier changes without a UI update.
 */
using UnityEngine;

[System.Serializable]
public class Player
{
    private int gold;
    private int tier;
    private int rep = 0;
    private Character friend = null;
    private int friendTier = 1;
    private GameDifficulty myDiff = GameDifficulty.medium;
    private int subTier = 1;

    /// <summary>
    /// The starting gold comes from the chosen difficulty. The tier starts at 1 and the rep at 1.
    /// </summary>
    public void InitPlayer(GameDifficulty difficulty)
    {
        myDiff = difficulty;
        getSetGold = Common.GameDifficultyValues.getStartingGold(myDiff);
        getSetTier = 1;
        getSetRep = 1;
        friendTier = 1;
    }

    /// <summary>
    /// Assigns the friend and its tier together and shows the friend. Setting getFriend alone
    /// leaves the friend tier unchanged.
    /// </summary>
    public void AssignFriend(Character newFriend, int tierOfFriend)
    {
        friend = newFriend;
        friendTier = tierOfFriend;
        UIManager.Instance.DisplayFriend(friend);
    }

    public int getSetGold
    {
        get { return gold; }
        set
        {
            gold = value;
            UIManager.Instance.UpdatePlayerGold(gold);
        }
    }

    public int getSetTier
    {
        get { return tier; }
        set { tier = value;
            UIManager.Instance.UpdatePlayerTier(tier);
        }
    }

    public int getSetRep
    {
        get { return rep; }
        set
        {
            rep = value;
            UIManager.Instance.UpdatePlayerRep(rep);
        }
    }

    public GameDifficulty getGameDifficulty
    {
        get { return myDiff; }
    }

    /// <summary>
    /// Checks divisibility by 3 before 2, so multiples of 6 count as hard. For example, tiers 3 and
    /// 6 are hard, 2 and 4 are medium, and 1 and 5 are easy.
    /// </summary>
    public curTierDifficulty getTierDifficulty
    {
        get
        {
            if (tier % 3 == 0)
            {
                return curTierDifficulty.hard;
            }
            else if (tier % 2 == 0)
            {
                return curTierDifficulty.medium;
            }
            else
            {
                return curTierDifficulty.easy;
            }
        }
    }

    /// <summary>
    /// The tier rises by one and the rep returns to 0. Each change goes through its setter and
    /// updates the UI.
    /// </summary>
    public void TierUp()
    {
        getSetTier++;
        getSetRep = 0;
    }

    public Character getFriend
    {
        get { return friend; }
        // Assigning null also calls DisplayFriend, with null.
        set { friend = value; UIManager.Instance.DisplayFriend(value); }
    }

    public int getFriendTier
    {
        get { return friendTier; }
        set { friendTier = value; }
    }
}
