/*
 * Drives one run along a path. The constructor restores a saved run or starts a fresh one, then
 * parses each data row into a PathNode and hands the list to the PathMap. From then on,
 * currentLocation indexes the node being played. FinishQuest advances that index, raises the tier
 * on story nodes and closes the run on the final node, and each advance writes the run state back
 * through UpdateSave. The per-path save record, the player, the tavern and the contract are shared
 * with GameManager, so the constructor and RestartPath must keep them in step with the fields
 * here.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathManager
{
    private GameManager gm;
    /// <summary>
    /// This is the index into myNodes of the node being played. FinishQuest only ever increases it,
    /// and RestartPath sets it back to 0.
    /// </summary>
    private int currentLocation;
    private List<PathNode> myNodes = new List<PathNode>();
    /// <summary>
    /// The run tier is restored from the player's tier on load. It rises by one with each story
    /// node after node 0.
    /// </summary>
    private int curTier = 1;
    private PathMap myPath;
    private Trophy myReward;
    /// <summary>
    /// The contract is set only from a save or through getContract. It is saved with every run
    /// update.
    /// </summary>
    private MerchantPerk myContract;
    /// <summary>
    /// This goes up by 15 for each visit without a merchant and drops to 0 when one appears. It is
    /// stored in the save record.
    /// </summary>
    private int curMerchantChance;

    public PathManager(GameManager incGM, string[] myData, PathMap incPath, Trophy incReward)
    {
        if(incReward != null)
        {
            myReward = incReward;
            Debug.LogError(incReward.getDescription + " trophy desc");
        }
        else
        {
            Debug.LogError("Not getting a trophy");
        }
        gm = incGM;

        // The image pool is built for this path before any node is parsed or shown.
        gm.getPool.CreatePathImagePool(incPath.getPathID);

        curMerchantChance = 0;
        myPath = incPath;

        // A saved progress of 0 counts as no run in progress. A run still on its first node
        // therefore starts over with a fresh record.
        if(gm.getSave.getDataById(myPath.getPathID).getPathProgress != 0)
        {
            PathSaveData savedData = gm.getSave.getDataById(myPath.getPathID);

            currentLocation = savedData.getPathProgress;

            //LOAD player
            gm.getPlayer.getSetGold = savedData.getCurrentGold;
            gm.getPlayer.getSetTier = savedData.getCurrentTier;

            //LOAD characters and tavern
            gm.getTavern = savedData.getTavern;
            gm.getCharacterManager.LoadAndCleanCharacterList(savedData.getCharacterPool);

            curMerchantChance = savedData.getCurMerchChance;

            //LOAD contract if there is one
            if (savedData.getCurContract != null)
            {
                myContract = savedData.getCurContract;
            }

            //load friend if there is one
            Character friend = savedData.getFriend;
            if(friend != null)
            {
                friend.CleanCharacter(GameManager.Instance.getCharacterManager);
                gm.getPlayer.getFriend = friend;
                gm.getPlayer.getFriendTier = savedData.getFriendTier;
            }
            else
            {
                gm.getPlayer.getFriend = null;
            }

            // The run tier follows the restored player tier, so deck drawing and tier-ups continue
            // from where the save left off.
            curTier = gm.getPlayer.getSetTier;
        }
        else
        {
            // For a new run, the record is written with no friend, friend tier 1, and a contract
            // that is still null at this point. It is then saved at once.
            gm.getSave.getDataById(myPath.getPathID).UpdateRun(currentLocation, GameManager.Instance.getPlayer.getSetGold, curTier,
            GameManager.Instance.getTavern, null, 1, GameManager.Instance.getCharacterManager.getCharPool.getCharacters, myContract, curMerchantChance);
            LoadSaveUtility.Save(gm.getSave);
        }

        if(myContract != null)
        {
            Debug.Log(myContract.getName);
        }
        else
        {
            Debug.LogError("no contract");
        }

        // Nodes are parsed after the save has been handled. Their order in myData is the order in
        // which currentLocation walks them.
        for (int i = 0; i < myData.Length; i++)
        {
            myNodes.Add(new PathNode(myData[i]));
        }

        myPath.Init(myNodes);

        UIManager.Instance.UpdateAll();
    }

    /// <summary>
    /// Returns the run to node 0 and tier 1 and drops the friend, the contract and the merchant
    /// chance. It also gives the player a new Tavern, moves the map marker to the start and saves.
    /// </summary>
    public void RestartPath()
    {
        currentLocation = 0;
        curTier = 1;
        // Gold is reset to the starting gold of the difficulty the player chose.
        gm.getPlayer.getSetGold = Common.GameDifficultyValues.getStartingGold(gm.getPlayer.getGameDifficulty);
        gm.getPlayer.getFriend = null;
        gm.getTavern = new Tavern();
        gm.getPlayer.getSetTier = 1;
        // The rep goes to 0 here, while Player.InitPlayer starts it at 1.
        gm.getPlayer.getSetRep = 0;
        curMerchantChance = 0;
        myContract = null;
        myPath.CallMovePlayer(1, 0, 0);

        UpdateSave();
    }

    public string getCurPathStory
    {
        // Indexing is unchecked. The final-node branch of FinishQuest does not advance
        // currentLocation, so the index stays in range after the run ends.
        get { return myNodes[currentLocation].successString; }
    }

    public PathNode getCurNode
    {
        get { return myNodes[currentLocation]; }
    }



    #region Contract
    public MerchantPerk getContract
    {
        get
        {
            return myContract;
        }
        set
        {
            myContract = value;
        }
    }
    #endregion

    /// <summary>
    /// Counts the story and final nodes from index 1 up to and including currentLocation, so node 0
    /// never counts. For example, with nodes story, filler, story and currentLocation 2, the result
    /// is 1.
    /// </summary>
    public int getCurStoryNodeIndex
    {
        get
        {
            int storyNodeCount = 0;

            for(int i = 1; i <= currentLocation; i ++)
            {
                if(myNodes[i].myType == NodeType.PathStoryQuest || myNodes[i].myType == NodeType.PathFinalQuest)
                {
                    storyNodeCount++;
                }
            }

            return storyNodeCount;
        }
    }

    public PathMap getPathMap
    {
        get { return myPath; }
    }

    public int getCurrentLocation
    {
        get { return currentLocation; }
    }

    public List<Quest> getPathDeck(int deckSize)
    {
        // The deck is drawn for the current node at the run tier. The quest pool decides how many
        // quests are actually returned.
        return gm.getQuestManager.getQuestPool.getDeckFromNode(myNodes[currentLocation], curTier, deckSize);
    }

    /// <summary>
    /// Closes the current node according to its type. A filler node shows its hint and advances. A
    /// story node also raises the tier and advances. The final node records the finished path,
    /// resets the run record and shows the end screen, without advancing.
    /// </summary>
    public void FinishQuest()
    {
        if(myNodes[currentLocation].myType == NodeType.PathFillerQuest)
        {
            UIManager.Instance.DisplayStory(myNodes[currentLocation].myHint);
            currentLocation++;
            UpdateSave();
        }
        else
        {
            if(myNodes[currentLocation].myType == NodeType.PathStoryQuest)
            {
                UIManager.Instance.DisplayStory(myNodes[currentLocation].myHint);

                // A story node at index 0 shows its hint but raises no tier.
                if(currentLocation != 0)
                {
                    gm.TierUp();
                    curTier++;
                    // The shown value is ten times the player's tier as read after gm.TierUp. For
                    // example, tier 3 shows 30.
                    UIManager.Instance.DisplayTierUp(gm.getPlayer.getSetTier * 10);
                    if (AchievementChecker.Instance != null)
                    {
                        AchievementChecker.Instance.TierUp(curTier);
                    }
                }

                //if contract has a story quest multiplier
                if(myContract != null && myContract is WhoReadsStory)
                {
                    (myContract as WhoReadsStory).FinishStoryQuest();
                }

                // The index advances only after the tier and contract updates, so the save below
                // records the new node and the new tier together.
                currentLocation++;
                UpdateSave();
            }
            else if(myNodes[currentLocation].myType == NodeType.PathFinalQuest)
            {
                // Success strings are gathered from every story and final node in the path, not
                // only from the ones already visited.
                List<string> passedStories = new List<string>();
                for (int i = 0; i < myNodes.Count; i ++)
                {
                    if (myNodes[i].myType == NodeType.PathStoryQuest || myNodes[i].myType == NodeType.PathFinalQuest)
                    {
                        passedStories.Add(myNodes[i].successString);
                    }
                }
                GameManager.Instance.getSave.FinishPathById(myPath.getPathID,
                    passedStories, GameManager.Instance.getPlayer.getSetGold, myPath.getExpValue, myReward);
                GameManager.Instance.getSave.GainGems(myPath.getStarValue);

                // The record is cleared to an empty run after FinishPathById has stored the
                // result. Its progress of 0 makes the next construction start a fresh run.
                gm.getSave.getDataById(myPath.getPathID).UpdateRun(0, 0, 1, null, null, 0, null, null, 0);

                LoadSaveUtility.Save(GameManager.Instance.getSave);

                // The ending gold is read from the save record after it has been finished and
                // reset.
                UIManager.Instance.DisplayEndOfScreen(gm.getPlayer.getSetGold, myPath.getStarValue, myPath.getExpValue,
                    gm.getSave.getDataById(myPath.getPathID).getEndingGold, myReward);
                CustomDebugger.Instance.DebugBehavior("Final Stats: Gold: " + GameManager.Instance.getPlayer.getSetGold);
            }
        }
    }

    /// <summary>
    /// Writes the current node, gold, tier, tavern, friend, friend tier, character pool, contract
    /// and merchant chance into this path's record, then saves. It is called after every node
    /// advance and on restart.
    /// </summary>
    private void UpdateSave()
    {
        gm.getSave.getDataById(myPath.getPathID).UpdateRun(currentLocation, GameManager.Instance.getPlayer.getSetGold, curTier,
            GameManager.Instance.getTavern, gm.getPlayer.getFriend, gm.getPlayer.getFriendTier, gm.getCharacterManager.getCharPool.getCharacters, myContract, curMerchantChance);
        LoadSaveUtility.Save(gm.getSave);
    }

    /// <summary>
    /// Moves the map marker from the previous node's position to the current one, measured as
    /// fractions of the story segment at the current tier. If the previous node closed a segment (a
    /// distance of 1), the move starts from 0 of the new segment instead.
    /// </summary>
    public void MovePlayerPostStoryNode()
    {
        if (getDistanceIntoPath(currentLocation - 1) == 1)
        {
            myPath.CallMovePlayer(curTier, 0, getDistanceIntoPath(currentLocation));
        }
        else
        {
            myPath.CallMovePlayer(curTier, getDistanceIntoPath(currentLocation - 1), getDistanceIntoPath(currentLocation));
        }
    }

    public void FailQuest()
    {
        //for now, it just takes player back to the main adventure UI
        AdventureUIManager.Instance.StartAdventure();
    }

    /// <summary>
    /// Returns how far curNode lies between the last story node before it and the next story or
    /// final node, as a fraction from 0 to 1. For example, with story nodes at 0 and 3, curNode 2
    /// gives (2 - 0) / (3 - 0) = 0.67. With the same nodes, curNode 3 gives 3 / 3 = 1.
    /// </summary>
    private float getDistanceIntoPath(int curNode)
    {
        int lastStoryQuestNode = 0;
        int nextStoryQuestNode = 0;

        //find last story node
        for (int i = 0; i < curNode; i ++)
        {
            // Only PathStoryQuest marks the start of a segment. A final node can end a segment but
            // never starts one.
            if(myNodes[i].myType == NodeType.PathStoryQuest)
            {
                lastStoryQuestNode = i;
            }
        }

        //if cur node is a story node
        if (lastStoryQuestNode == curNode)
        {
            // This is reached only when curNode is 0, because the loop above looks only at nodes
            // before curNode.
            return 0;
        }

        //find next story node
        for (int i = curNode; i < myNodes.Count; i ++)
        {
            // The skip matters only when curNode is itself lastStoryQuestNode, which happens at 0.
            // Otherwise i already starts past that node.
            if (i != lastStoryQuestNode)
            {
                if (myNodes[i].myType == NodeType.PathStoryQuest || myNodes[i].myType == NodeType.PathFinalQuest)
                {
                    nextStoryQuestNode = i;
                    break;
                }
            }
        }

        float distInBetweenPathStory = nextStoryQuestNode - lastStoryQuestNode;
        float distTillPath = curNode - lastStoryQuestNode;
        return distTillPath / distInBetweenPathStory;
    }

    /// <summary>
    /// For example, three visits without a merchant give 45, and the next merchant resets the value
    /// to 0.
    /// </summary>
    public void UpdateMerchantChance(bool gotMerchant)
    {
        if (gotMerchant)
        {
            curMerchantChance = 0;
        }
        else
        {
            curMerchantChance += 15;
        }
    }

    public int getMerchantChance
    {
        get { return curMerchantChance; }
    }
}
