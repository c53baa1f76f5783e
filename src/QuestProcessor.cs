/*
 * Runs one adventure's quest as a queue of tweets kept in the adventure's data. StartQuest builds
 * filler tweets from the party and hands them with the quest to the generator, which replaces the
 * queue. SendTweet pops from the front and records the popped tweet's encounter as the current
 * one, while fork choices, encounter responses and the final result are inserted at the front so
 * they are sent next. CalculateQuestSuccess rolls the outcome from party power, and
 * GiveQuestReward and GetBonusGold turn that stored outcome into gold and reputation.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class QuestProcessor {

    /// <summary>
    /// Every method reads or writes the adventure's data (queue, party, quest, current encounter,
    /// outcome) instead of holding state of its own.
    /// </summary>
    protected Adventure myAdventure;
    protected TweetGenerator myGenerator;
    protected CharacterInteractionProcessor myInteractionProcessor;

    /// <summary>
    /// Leaves all three fields null, so the other methods here only work on an instance made with
    /// the adventure constructor.
    /// </summary>
    public QuestProcessor()
    {

    }

    public QuestProcessor(Adventure inputAdventure)
    {
        myAdventure = inputAdventure;
        myInteractionProcessor = new CharacterInteractionProcessor();
        myGenerator = new TweetGenerator();
    }

    public void StartQuest()//tell the questProccessor to get the tweets for the beginning of the quest
    {
        // Filler tweets must be stored first, because the next line reads them back from the
        // adventure data; the generated list then replaces the whole queue.
        GetFillerTweets();
        myAdventure.getAdventureData.getTweets = myGenerator.GenerateTweets(myAdventure.getAdventureData.curQuest, myAdventure.getAdventureData.curParty, myAdventure.getAdventureData.getInteractionTweets);
    }

    public Tweet SendTweet()
    {
        // An empty queue returns null and leaves the current encounter unchanged.
        if (myAdventure.getAdventureData.getTweets.Count > 0)
        {
            Tweet sendTweet = myAdventure.getAdventureData.getTweets[0];
            myAdventure.getAdventureData.getTweets.Remove(sendTweet);

            // The current encounter follows the last tweet sent: a tweet without one clears it, so
            // GetListOfInteractions and CurrentEncounter see an encounter only while its tweet is
            // the latest.
            if (sendTweet.hasEncounter)
            {
                myAdventure.getAdventureData.getEncounter = sendTweet.getEncounter;
            }
            else
            {
                myAdventure.getAdventureData.getEncounter = null;
            }

            return sendTweet;
        }
       return null;
    }

    /// <summary>
    /// Asks the current encounter for the interaction matching each member's trait, in party order;
    /// it expects SendTweet to have set an encounter.
    /// </summary>
    public List<TraitEncounterInteraction> GetListOfInteractions()
    {
        List<TraitEncounterInteraction> returnList = new List<TraitEncounterInteraction>();

        for (int i = 0; i < myAdventure.getAdventureData.curParty.Count; i++)
        {
            returnList.Add(myAdventure.getAdventureData.getEncounter.getInteraction(myAdventure.getAdventureData.curParty[i].getTrait));
        }

        return returnList;
    }

    /// <summary>
    /// Same per-member lookup, but against the current quest's objective, so no encounter needs to
    /// be set.
    /// </summary>
    public List<TraitEncounterInteraction> GetQuestInteractions()
    {
        List<TraitEncounterInteraction> returnList = new List<TraitEncounterInteraction>();

        for (int i = 0; i < myAdventure.getAdventureData.curParty.Count; i++)
        {
            returnList.Add(myAdventure.getAdventureData.curQuest.getQuestObjective.getInteraction(myAdventure.getAdventureData.curParty[i].getTrait));
        }

        return returnList;
    }


    public void ProcessTraitEncounterInteraction(TraitEncounterInteraction newInteraction)
    {
        // Without braces only the log depends on this check; the response tweet is queued either
        // way.
        if(myAdventure.getAdventureData.getEncounter != null)
        CustomDebugger.Instance.DebugBehavior("Chosen Trait Encounter Interaction: " + myAdventure.getAdventureData.getEncounter.getName + " " + newInteraction.getInteractionDesc + " value: " + newInteraction.getInteractionValue);
        myAdventure.getAdventureData.getTweets.Insert(0, myGenerator.AppendEncounterResultTweet(newInteraction));
    }

    public void RecieveFork(Fork selectedFork)
    {
        // One encounter ID is drawn at random from the fork's list and resolved through the quest
        // manager's encounter pool.
        int encounterId = selectedFork.getEncList[UnityEngine.Random.Range(0, selectedFork.getEncList.Count)];
        Encounter Newencounter = myAdventure.getGameManager.getQuestManager.getEncounterPool.getEncounterByID(encounterId);
        TweetType forkChoice = TweetType.neutral;
        // A reference comparison with the stored right fork; any other fork, even one matching
        // neither, is reported as left.
        if (myAdventure.getAdventureData.getRightFork == selectedFork)
        {
            forkChoice = TweetType.forkRight;
        }
        else
        {
            forkChoice= TweetType.forkLeft;
        }
        Debug.LogError("Selected Fork: " + forkChoice + " selcected Fork " + selectedFork.getName);
        // Both inserts go to index 0, so the fork tweet inserted second is sent first and the
        // encounter follows; the empty text is unused since that constructor writes its own
        // encounter line.
        myAdventure.getAdventureData.getTweets.Insert(0, new Tweet(string.Empty, Newencounter));
        myAdventure.getAdventureData.getTweets.Insert(0, new Tweet(selectedFork.getTweetText, forkChoice));
    }

    public void GetFillerTweets()
    {
        List<Tweet> fillerTweets = myInteractionProcessor.InteractionTweets(myAdventure.getAdventureData.curParty);
        myAdventure.getAdventureData.getInteractionTweets = fillerTweets;
    }

    public void CalculateQuestSuccess()
    {
        // Party strength sums member power: the player's friend counts with its friend power,
        // every other member with power at the adventure's tier.
        int partyStr = 0;

        for (int i = 0; i < myAdventure.getAdventureData.curParty.Count; i++)
        {
            if (myAdventure.getFriend() == myAdventure.getAdventureData.curParty[i])
            {
                partyStr += myAdventure.getFriend().getCharacterPowerFriend;
            }
            else
            {
                partyStr += myAdventure.getAdventureData.curParty[i].getCharacterPower(myAdventure.getAdventureData.getTier);
            }

        }

        myAdventure.getAdventureData.getPartyStr = partyStr;

        // Example: modifier 50, strength 30 and difficulty 10 give 50 × 30 = 1500, then 1500 / 10
        // = 150 as successCheck, compared against a roll of 0 to 99.
        float partyPercent = (myAdventure.getAdventureData.ModifySuccessChance * partyStr);
        int successCheck = Mathf.FloorToInt(partyPercent / myAdventure.getAdventureData.curQuest.difficulty);

        int myRoll = UnityEngine.Random.Range(0, 100);
        myAdventure.getAdventureData.getMyRoll = myRoll;
        myAdventure.getAdventureData.getSuccessChance = successCheck;

        // Betrayal is checked before success: rolls 89 to 99 with three or more members betray
        // regardless of party strength.
        if (myRoll > 88 && myAdventure.getAdventureData.curParty.Count > 2)//Betrayal
        {
            if (myAdventure.getAdventureData.getQuestSuccess == QuestResult.betrayal)
            {
                CustomDebugger.Instance.DebugBehavior("Rolling a double betrayal");
            }
            // The member named in the post is the one stored as the betrayer.
            myAdventure.getAdventureData.getTweets.Insert(0, new Tweet(QuestResult.betrayal, myAdventure.getAdventureData.curParty[UnityEngine.Random.Range(0, myAdventure.getAdventureData.curParty.Count)]));
            myAdventure.getAdventureData.getQuestSuccess = QuestResult.betrayal;
            myAdventure.getAdventureData.getBetrayer = myAdventure.getAdventureData.getTweets[0].getSender;//reduncdancy check if success rolls onto the structure
        }
        else
        {
            // With successCheck 150 every roll succeeds and a roll under 50 (150 − 100) becomes a
            // bonus success; with 250, rolls under 50 are extreme and the rest bonus; at 300 or
            // more every roll is extreme. At 100 or less, a roll below successCheck is a plain
            // success.
            if (myRoll < successCheck)//succ
            {
                if (successCheck > 100 && successCheck <= 200)//bonus success
                {
                    if (myRoll < successCheck - 100)//bonus succ
                    {
                        // Each outcome names a random party member as sender and goes to the front
                        // of the queue, so the result is the next tweet sent.
                        myAdventure.getAdventureData.getTweets.Insert(0, new Tweet(QuestResult.bonusSuccess, myAdventure.getAdventureData.curParty[UnityEngine.Random.Range(0, myAdventure.getAdventureData.curParty.Count)]));
                        myAdventure.getAdventureData.getQuestSuccess = QuestResult.bonusSuccess;
                    }
                    else
                    {
                        myAdventure.getAdventureData.getTweets.Insert(0, new Tweet(QuestResult.success, myAdventure.getAdventureData.curParty[UnityEngine.Random.Range(0, myAdventure.getAdventureData.curParty.Count)]));//normie succ?
                        myAdventure.getAdventureData.getQuestSuccess = QuestResult.success;
                    }

                }
                else if (successCheck > 200)//extreme succ
                {
                    if (myRoll < successCheck - 200)//extreme succ succ
                    {
                        myAdventure.getAdventureData.getTweets.Insert(0, new Tweet(QuestResult.extremeSuccess, myAdventure.getAdventureData.curParty[UnityEngine.Random.Range(0, myAdventure.getAdventureData.curParty.Count)]));
                        myAdventure.getAdventureData.getQuestSuccess = QuestResult.extremeSuccess;
                    }
                    else//bonus succ
                    {
                        myAdventure.getAdventureData.getTweets.Insert(0, new Tweet(QuestResult.bonusSuccess, myAdventure.getAdventureData.curParty[UnityEngine.Random.Range(0, myAdventure.getAdventureData.curParty.Count)]));
                        myAdventure.getAdventureData.getQuestSuccess = QuestResult.bonusSuccess;
                    }
                }
                else//normie succ raw
                {
                    myAdventure.getAdventureData.getTweets.Insert(0, new Tweet(QuestResult.success, myAdventure.getAdventureData.curParty[UnityEngine.Random.Range(0, myAdventure.getAdventureData.curParty.Count)]));
                    myAdventure.getAdventureData.getQuestSuccess = QuestResult.success;
                }
            }
            else//failure raw
            {
                myAdventure.getAdventureData.getTweets.Insert(0, new Tweet(QuestResult.failure, myAdventure.getAdventureData.curParty[UnityEngine.Random.Range(0, myAdventure.getAdventureData.curParty.Count)]));
                myAdventure.getAdventureData.getQuestSuccess = QuestResult.failure;
                // With insurance, a failed quest refunds the gold spent on this adventure, which
                // the gold delta records as a negative amount.
                if (myAdventure.getAdventureData.getModStats.getQuestInsurance)
                {
                    myAdventure.getGameManager.getPlayer.getSetGold -= myAdventure.getAdventureData.getGoldDelta; //give the player their investment back
                }
            }
        }

        CustomDebugger.Instance.DebugBehavior("Quest with power of " + myAdventure.getAdventureData.curQuest.difficulty + " and party with power level of " + myAdventure.getAdventureData.getPartyStr + " resulted in " + myAdventure.getAdventureData.getQuestSuccess.ToString());
        // After the outcome, the save's interaction record is updated from the party and the
        // bestiary is re-initialised from that save.
        GameManager.Instance.getSave.UpdateInteractions(myAdventure.getAdventureData.curParty);
        Bestiary.Instance.Init(GameManager.Instance.getSave, GameManager.Instance);
    }

    /// <summary>
    /// Only bonus and extreme success yield gold. Example: reward 100, one upgrade, multiplier 1:
    /// floor(100 × 1.15) = 115 and |100 − 115| = 15; extreme gives |100 − 130| = 30. The bonus
    /// multiplier then applies to every result, so zero stays zero.
    /// </summary>
    public int GetBonusGold()
    {
        QuestResult res = myAdventure.getAdventureData.getQuestSuccess;
        int retVal = 0;
        int baseVal = myAdventure.getAdventureData.curQuest.reward;

        switch (res)
        {
            case QuestResult.none:
                break;
            case QuestResult.success:
                break;
            case QuestResult.bonusSuccess:
                retVal = Mathf.Abs(baseVal - Mathf.FloorToInt(baseVal * 1.15f* myAdventure.getGameManager.getTavern.getBonusSuccessUpgrades));
                break;
            case QuestResult.extremeSuccess:
                retVal = Mathf.Abs(baseVal - Mathf.FloorToInt(baseVal * 1.3f * myAdventure.getGameManager.getTavern.getBonusSuccessUpgrades));
                break;
            case QuestResult.failure:
                break;
            case QuestResult.betrayal:
                break;
            default:
                break;
        }
        retVal = Mathf.FloorToInt(retVal*myAdventure.getAdventureData.getModStats.getBonusGoldMulti);
        return retVal;
    }

    public bool QuestSuccessful()//a boolm returning true if the quest is a successful quest
    {
        if (myAdventure.getAdventureData.getQuestSuccess == QuestResult.success ||
            myAdventure.getAdventureData.getQuestSuccess == QuestResult.bonusSuccess ||
            myAdventure.getAdventureData.getQuestSuccess == QuestResult.extremeSuccess)
        {
            return true;
        }
        return false;
    }

    public string GetStory()//return the stirng read on the quest overview
    {
        return myAdventure.getGameManager.getCurPath.getCurPathStory;
    }

    public QuestResult GetQuestResult() //return the questResult to be returned to the quest overview
    {
        return myAdventure.getAdventureData.getQuestSuccess;
    }


    /// <summary>
    /// Example: reward 100 plus 15 bonus gold gives 115, and a reward multiplier of 1.5 floors
    /// 172.5 to 172. Results other than bonus and extreme success keep the base reward.
    /// </summary>
    public void GiveQuestReward()
    {
        int modifiedReward = myAdventure.getAdventureData.curQuest.reward;
        switch (myAdventure.getAdventureData.getQuestSuccess)
        {
            case QuestResult.success:
                break;
            case QuestResult.bonusSuccess:
                modifiedReward += GetBonusGold();
                break;
            case QuestResult.extremeSuccess:
                modifiedReward += GetBonusGold();
                break;
        }
        modifiedReward = Mathf.FloorToInt(modifiedReward * myAdventure.getAdventureData.getModStats.getRewardMulti);

        // A target party size of zero turns this bonus off; otherwise the party must have exactly
        // that many members.
        if (myAdventure.getAdventureData.getModStats.getPartySizeForBonus != 0 && myAdventure.getAdventureData.getModStats.getPartySizeForBonus == myAdventure.getAdventureData.curParty.Count)
        {
            modifiedReward = Mathf.FloorToInt(modifiedReward * myAdventure.getAdventureData.getModStats.getPartySizeRewardMulti);
        }

        myAdventure.getGameManager.getPlayer.getSetGold += modifiedReward;
        // The gold delta grows by the same amount paid to the player, and reputation rises by one
        // on each call.
        myAdventure.getAdventureData.getGoldDelta += modifiedReward;
        myAdventure.getGameManager.getPlayer.getSetRep += 1;
    }

    /// <summary>
    /// Removes the target from the party and from the friend slot, resets the outcome flag, both
    /// tweet lists and the success modifier, turns the quest into a revenge quest, pulls it from
    /// the deck and rebuilds the queue.
    /// </summary>
    public void StartRevengeQuest(Character targetCharacter)
    {
        if (myAdventure.getAdventureData.curParty.Contains(targetCharacter))
        {
            myAdventure.getAdventureData.curParty.Remove(targetCharacter);
        }
        else
        {
            Debug.LogError("Trying to start a revnege quest with a character that is not in your party");
        }

        if (myAdventure.getGameManager.getPlayer.getFriend == targetCharacter)
        {
            myAdventure.getGameManager.getPlayer.getFriend = null;
        }

        myAdventure.getAdventureData.getCalculatedQuestSuccess = false;
        myAdventure.getAdventureData.getInteractionTweets.Clear();
        myAdventure.getAdventureData.getTweets.Clear();
        myAdventure.getAdventureData.ModifySuccessChance = 50;

        myAdventure.getAdventureData.curQuest.ModifyToBeRevengeQuest(targetCharacter);

        if (myAdventure.getGameManager.getQuestManager.getQuestPool.myQuestPool.Contains(myAdventure.getAdventureData.curQuest))
        {
            myAdventure.getGameManager.getQuestManager.getQuestPool.RemoveQuestFromDeck(myAdventure.getAdventureData.curQuest);
        }

        // The party must already be changed here, since both filler and generated tweets are built
        // from curParty.
        StartQuest();
        myAdventure.StartRevengeQuestOnUI();
    }

    public Encounter CurrentEncounter()
    {
        return myAdventure.getAdventureData.getEncounter;
    }
}
