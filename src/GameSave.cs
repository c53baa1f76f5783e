/*
 * Serializable save record for a player. It holds gems, experience and the level derived from it,
 * the tutorial flag, trophies, per-path and per-map progress, and per-trait statistics. Looking up
 * a path or map ID that is absent creates and stores a fresh record, so lookups can grow the save.
 * Trait statistics live in a TraitDataHolder built from a GameManager on first request;
 * UpdateInteractions writes into it and needs it to exist already. FinishPathById records a
 * finished run on its path record, adds the experience and files the trophy.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class GameSave
{
    #region serialized
    [SerializeField]
    private int currentGems;
    [SerializeField]
    private int currentXp;
    [SerializeField]
    private int curLevel;
    [SerializeField]
    private bool completedTutorial;
    [SerializeField]
    private TraitDataHolder myDataHolder;
    [SerializeField]
    private List<PathSaveData> mySaveData = new List<PathSaveData>();
    [SerializeField]
    private List<MapSaveData> myMapSaveData = new List<MapSaveData>();
    [SerializeField]
    private List<string> myUnlockedTrophies = new List<string>();
    [SerializeField]
    private List<string> myUnlockedRandomTrophies = new List<string>();
    #endregion
    public GameSave()
    {
        hasCompletedTutorial = false;
    }
    /// <summary>
    /// Scans the whole list, so with duplicate IDs the last match wins. A miss adds a new locked
    /// map record and returns it.
    /// </summary>
    public MapSaveData getMapDataById(string mapId)
    {
        MapSaveData incMap = null;
        for(int i = 0;i < myMapSaveData.Count;i++)
        {
            if(myMapSaveData[i].getMapID == mapId)
            {
                incMap = myMapSaveData[i];
            }
        }
        if(incMap == null)
        {
            incMap = new MapSaveData(mapId);
            myMapSaveData.Add(incMap);
        }
        return incMap;
    }
    /// <summary>
    /// Works like getMapDataById: the last match wins, and a miss adds and returns a new empty path
    /// record.
    /// </summary>
    public PathSaveData getDataById(string pathId)
    {
        PathSaveData incData = null;
        for(int i = 0; i < mySaveData.Count;i++)
        {
            if(mySaveData[i].getPathId == pathId)
            {
                incData = mySaveData[i];
            }
        }
        if(incData == null)
        {
            incData = new PathSaveData(pathId);
            mySaveData.Add(incData);
        }
        return incData;
    }
    /// <summary>
    /// Built once per save from the game manager's trait data and kept afterwards, so later calls
    /// ignore the argument.
    /// </summary>
    public TraitDataHolder getTraitSaveData(GameManager incGm)
    {
        if(myDataHolder == null)
        {
            myDataHolder = new TraitDataHolder(incGm);
            return myDataHolder;
        }
        else
        {
            return myDataHolder;
        }
    }
    /// <summary>
    /// The level is always recomputed from the whole experience total and rounded down, rather than
    /// incremented.
    /// </summary>
    public void GainXp(int xp)
    {
        currentXp += xp;
        curLevel = Mathf.FloorToInt(Common.MetaGameValues.GetLevelFromExp(currentXp));
    }
    public void DebugStuff()
    {
        Debug.LogError(mySaveData.Count + " total paths saved , curreng Gems " + currentGems + " cur xp " + currentXp); 
    }
    /// <summary>
    /// Records the run's story and gold on the path record, then adds the experience. A trophy
    /// whose category is exactly Random goes to the random list, any other to the main list, with
    /// no duplicate check.
    /// </summary>
    public void FinishPathById(string pathID,List<string> story,int gold,int exp,Trophy trophy)
    {
        PathSaveData incData = getDataById(pathID);
        incData.FinishRun(story, gold);
        GainXp(exp);
        if(trophy != null)
        {
            if(trophy.getCatagory == "Random")
            {
                getRandomTrophyList.Add(trophy.getId);
            }
            else
            {
                myUnlockedTrophies.Add(trophy.getId);
            }
        }
    }
    /// <summary>
    /// Each party member's trait data is updated with the other members' traits: the trait is
    /// removed, the shortened list is passed on, and the trait is reinserted at the same index. For
    /// a party A, B, C, A sees B and C, B sees A and C, and C sees A and B. Every trait ID must
    /// exist in the holder.
    /// </summary>
    public void UpdateInteractions(List<Character> myParty)
    {
        List<Trait> myTraits = new List<Trait>();
        for(int i =0;i < myParty.Count;i++)
        {
            myTraits.Add(myParty[i].getTrait);
        }
        for(int i = 0; i < myTraits.Count;i++)
        {
            Trait tempTrait = myTraits[i];
            myTraits.Remove(tempTrait);
            myDataHolder.getTraitdata[tempTrait.getID].UpdateInteractedTraits(myTraits);
            myTraits.Insert(i, tempTrait);
        }
    }
    public void SpendGems(int amountToSpend)
    {
        currentGems -= amountToSpend;
    }
    public void GainGems(int amountToGain)
    {
        currentGems += amountToGain;
    }
    public int getCurrentGems
    {
        get
        {
            return currentGems;
        }
    }
    public int getXP
    {
        get
        {
            return currentXp;
        }
    }
    public bool hasCompletedTutorial
    {
        set
        {
            completedTutorial = value;
        }
        get
        {
            return completedTutorial;
        }
    }
    public List<string> getTrophyList
    {
        get
        {
            return myUnlockedTrophies;
        }
    }
    public List<string> getRandomTrophyList
    {
        get
        {
            return myUnlockedRandomTrophies;
        }
    }
    public int getCurLevel
    {
        get
        {
            return curLevel;
        }
    }
}
