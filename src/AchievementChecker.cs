using UnityEngine;
using Steamworks;

/// <summary>
/// Hands what the game tells it to Steam's user stats, where the achievements are set up. Nothing
/// is sent while Steam is not running.
/// </summary>
public class AchievementChecker : MonoBehaviour
{
    private static AchievementChecker _achievementChecker;

    /// <summary>
    /// Null when the scene has none; every caller checks.
    /// </summary>
    public static AchievementChecker Instance
    {
        get
        {
            if (_achievementChecker == null)
            {
                _achievementChecker = FindObjectOfType<AchievementChecker>();
            }
            return _achievementChecker;
        }
    }

    private void Awake()
    {
        _achievementChecker = this;
    }

    public void FinishQuest(AdventureData myData)
    {
        SetStat("quest_result", (int)myData.getQuestSuccess);
    }

    public void CheckGold(int gold)
    {
        SetStat("gold", gold);
    }

    public void TierUp(int tier)
    {
        SetStat("tier", tier);
    }

    public void UpgradeTavern(int tavernLevel, int tier)
    {
        SetStat("tavern_level", tavernLevel);
        SetStat("tavern_tier", tier);
    }

    public void UpdateSwipes(int invited, int leftInDeck)
    {
        SetStat("invited", invited);
        SetStat("unswiped", leftInDeck);
    }

    public void SuccessfullyBribedFriend()
    {
        SetStat("bribed_friend", 1);
    }

    public void FriendExFriend(Character newFriend)
    {
        SetStat("friended_ex", newFriend.isEx ? 1 : 0);
    }

    private void SetStat(string statName, int value)
    {
        if (SteamManager.Initialized)
        {
            SteamUserStats.SetStat(statName, value);
            SteamUserStats.StoreStats();
        }
    }
}
