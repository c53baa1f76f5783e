/*
 * Save record for one path. It keeps lifetime results (finished runs, best ending gold, the last
 * finished run's story) and the state of a run in progress (node, gold, tier, tavern, friend,
 * character pool and merchant contract). UpdateRun overwrites the in-progress state in one call,
 * ResetRun clears part of it, and FinishRun records a completed run without touching the
 * in-progress fields.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class PathSaveData
{
    #region serialize
    [SerializeField]
    private int finishedRuns;
    [SerializeField]
    private int endingGold;
    [SerializeField]
    private int currentNode;
    [SerializeField]
    private int currentGold;
    [SerializeField]
    private int currentTier;
    /// <summary>
    /// Written only by ResetRun. getCurrentTavernLevel reads the stored tavern object instead.
    /// </summary>
    [SerializeField]
    private int currentTavernLevel;
    [SerializeField]
    private Tavern myTavern;
    [SerializeField]
    private Character curFriend;
    [SerializeField]
    private int curFriendTier;
    [SerializeField]
    private MerchantPerk myContract;
    [SerializeField]
    private int curMerchantChance;
    [SerializeField]
    private List<string> myStory = new List<string>();
    [SerializeField]
    private List<Character> myCharacterPool = new List<Character>();
    [SerializeField]
    private string pathID = string.Empty;
    #endregion
    public PathSaveData(string newId)
    {
        pathID = newId;
        finishedRuns = 0;
        endingGold = 0;
    }
    /// <summary>
    /// The story list replaces the previous one by reference. Ending gold keeps the best result:
    /// runs of 40 then 25 leave 40.
    /// </summary>
    public void FinishRun(List<string> pathStory,int gold)
    {
        myStory = pathStory;
        if(gold > endingGold)
        {
            endingGold = gold;
        }
        finishedRuns++;
    }
    /// <summary>
    /// The tavern, contract, merchant chance, story and lifetime totals survive a reset. Clear
    /// empties the stored pool list itself, which is the same list object last passed to UpdateRun.
    /// </summary>
    public void ResetRun()
    {
        currentNode = 0;
        currentGold = 0;
        currentTier = 0;
        curFriendTier = 0;
        currentTavernLevel = 0;
        curFriend = null;
        myCharacterPool.Clear();
    }
    /// <summary>
    /// The tavern, friend, contract and pool list are kept by reference, not copied.
    /// </summary>
    public void UpdateRun(int node,int gold,int tier,Tavern incTavern,Character friend,int friendTier, List<Character> characterPool,MerchantPerk curContract, int merchantChance)
    {
        currentNode = node;
        currentGold = gold;
        currentTier = tier;
        myTavern = incTavern;
        curFriend = friend;
        curFriendTier = friendTier;
        myCharacterPool = characterPool;
        myContract = curContract;
        curMerchantChance = merchantChance;
    }
    public Character getFriend
    {
        get
        {
            return curFriend;
        }
    }
    public List<Character> getCharacterPool
    {
        get
        {
            return myCharacterPool;
        }
    }
    /// <summary>
    /// Reads the level from the stored tavern, so a tavern must have been set through UpdateRun.
    /// </summary>
    public int getCurrentTavernLevel
    {
        get
        {
            return myTavern.tavernLevel;
        }
    }
    public Tavern getTavern
    {
        get
        {
            return myTavern;
        }
    }
    public int getCurrentTier
    {
        get
        {
            return currentTier;
        }
    }
    public int getPathProgress
    {
        get
        {
            return currentNode;
        }
    }
    public int getCurrentGold
    {
        get
        {
            return currentGold;
        }
    }
    public string getPathId
    {
        get
        {
            return pathID;
        }
    }
    public int getFinishedRuns
    {
        get
        {
            return finishedRuns;
        }
    }
    public int getFriendTier
    {
        get
        {
            return curFriendTier;
        }
    }
    public int getCurMerchChance
    {
        get
        {
            return curMerchantChance;
        }
    }
    public MerchantPerk getCurContract
    {
        get
        {
            return myContract;
        }
    }
    /// <summary>
    /// True once at least one run has finished.
    /// </summary>
    public bool pathCompleted
    {
        get
        {
            if(finishedRuns > 0)
            {
                return true;
            }
            return false;
        }
    }
    public List<string> getStory
    {
        get
        {
            return myStory;
        }
    }
    public int getEndingGold
    {
        get
        {
            return endingGold;
        }
    }
}
