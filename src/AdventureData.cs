/*
 * Holds the state of one adventure, which Adventure and its processors all read and write through
 * its properties. This covers the party, the quest, the tweets, the morale totals, the friend and
 * bribe flags, the forks, the roll values and the modifier stats. ResetData restores the defaults
 * between adventures. Three values are derived rather than stored: the party cost, which depends
 * on the tier, and the two inverted roll values. successChance starts at 50 and collects the
 * starting morale modifier and the morale from each tweet.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
public class AdventureData
{
    //message passing
    Adventure myAdventure;
    //list of characters selected to be in curParty
    List<Character> myParty = new List<Character>();
    //the chosen quest
    ModifiableStats myModStats;
    MerchantPerk myTempPerk;
    Quest myQuest;
    //list of characters invited to the current curQuest
    List<Character> inivtedCharacters = new List<Character>();
    //current encounter
    Encounter curEncounter;
    //list of tweets for  the curQuest

    List<Tweet> myQuestTweets = new List<Tweet>();
    List<Tweet> myInteractionTweets = new List<Tweet>();
    /// <summary>
    /// This is 50 both at construction and after ResetData. UpdateStatsFromMerchant and
    /// Adventure.GetTweet add to it through ModifySuccessChance.
    /// </summary>
    int successChance = 50;
    QuestResult myResult;
    bool calcuatedQuestSuccess;
    bool questSuccess;
    bool triedToKeepFriend;
    bool friendResult;

    bool successfullyBribedFriend;

    int myTier;
    Character betrayer;
    FriendPanelStage curStage;

    //used to determine success or not
    int rollToBeat;
    int myRoll;
    //changin gthe amount of gold player has
    int goldChange;
    int moraleFromPrefrences;
    int moraleFromTraits;
    int moraleFromEncounters;
    int friendBribeCost;
    int partyStr;
    int bonusGold;

    Fork leftFork;
    Fork rightFork;


    public AdventureData(Adventure inputAdventure) {
        myAdventure = inputAdventure;
        myModStats = new ModifiableStats();
    }

    /// <summary>
    /// ResetData leaves curEncounter and myResult as they are, so both keep their last values until
    /// they are assigned again. The lists are cleared in place, so any code still holding a list
    /// reference sees it empty.
    /// </summary>
    public void ResetData() {

        leftFork = null;
        rightFork = null;
        bonusGold = 0;
        curStage = FriendPanelStage.CurrentFriend;
        friendBribeCost = 0;
        moraleFromPrefrences = 0;
        moraleFromTraits = 0;
        moraleFromEncounters = 0;
        goldChange = 0;
        partyStr = 0;
        rollToBeat = 0;
        myRoll = 0;
        betrayer = null;
        myTier = 0;
        inivtedCharacters.Clear();
        myParty.Clear();
        calcuatedQuestSuccess = false;
        questSuccess = false;
        myInteractionTweets.Clear();
        myQuestTweets.Clear();
        successChance = 50;
        myQuest = null;
        triedToKeepFriend = false;
        friendResult = false;
        successfullyBribedFriend = false;
        myModStats.Reset();
        myTempPerk = null;

    }
    /// <summary>
    /// This adds the modifier again on every call instead of setting it.
    /// </summary>
    public void UpdateStatsFromMerchant() {
        successChance +=  myModStats.getStartingMoraleMod;
    }
    public int getBonusGoldGained {
        get { return bonusGold; }
        set { bonusGold = value; }
    }
    public FriendPanelStage getFriendStage {
        get { return curStage; }
        set { curStage = value; }
    }
    public bool getFriendResult {
        get { return friendResult; }
        set { friendResult = value; }
    }
    public int getFriendBribeCost {
        get { return friendBribeCost; }
        set { friendBribeCost = value; }
    }
    public int getMoraleFromPref {
        get { return moraleFromPrefrences; }
        set { moraleFromPrefrences = value; }
    }
    public int getMoraleFromTraits {
        get { return moraleFromTraits; }
        set { moraleFromTraits = value; }
    }
    public int getMoraleFromEncoutners {
        get { return moraleFromEncounters; }
        set { moraleFromEncounters = value; }
    }
    public int getPartyStr {
        get { return partyStr; }
        set { partyStr = value; }
    }
    public Fork getRightFork {
        get { return rightFork; }
        set { rightFork = value; }
    }
    public Fork getLeftFork {
        get { return leftFork; }
        set { leftFork = value; }
    }
    public ModifiableStats getModStats {
        get { return myModStats; }
    }
    public MerchantPerk getCurPerk {
        get { return myTempPerk; }
        set { myTempPerk = value; }
    }
    public int getTier {
        get { return myTier; }
        set { myTier = value; }
    }
    public Character getBetrayer {
        get { return betrayer; }
        set { betrayer = value; }
    }
    /// <summary>
    /// The list setters replace the list object, and ResetData clears whichever list is current at
    /// that time.
    /// </summary>
    public List<Tweet> getInteractionTweets {
        get { return myInteractionTweets; }
        set { myInteractionTweets = value; }
    }
    public Encounter getEncounter {
        get { return curEncounter; }
        set { curEncounter = value; }
    }
    public List<Tweet> getTweets {
        get { return myQuestTweets; }
        set { myQuestTweets = value; }
    }
    
    /// <summary>
    /// The friend is not stored here; it is read from the player each time.
    /// </summary>
    public Character getFriend {
        get { return myAdventure.getGameManager.getPlayer.getFriend; }
    }
    public bool bribedFriend {
        get { return successfullyBribedFriend; }
        set { successfullyBribedFriend = value; }
    }
    public bool keptFriend {
        get { return triedToKeepFriend; }
        set { triedToKeepFriend = value; }
    }
    //communication getters and setters
    public List<Character> curParty {
        get {
            return myParty;
        }
        set {
            myParty = value;
        }
    }
    public Quest curQuest {
        get {
            return myQuest;
        }
        set {
            myQuest = value;
        }
    }

    public int ModifySuccessChance {
        get { return successChance; }
        set { successChance = value; }
    }
    public bool getCalculatedQuestSuccess {
        get { return calcuatedQuestSuccess; }
        set { calcuatedQuestSuccess = value; }
    }
    public QuestResult getQuestSuccess {
        get { return myResult; }
        set { myResult = value; }
    }
    /// <summary>
    /// The party cost is the sum of each member's cost at the current tier, minus the friend's cost
    /// if the friend is in the party. For example, members costing 10, 15 and 20, with the friend
    /// being the 15, give 45 - 15 = 30. The friend is looked up through Adventure.getFriend on each
    /// read.
    /// </summary>
    public int getPartyCost {
        get {
            int totalCost = 0;
            for (int i = 0; i < myParty.Count; i++) {
                totalCost += myParty[i].getCharacterCost(myTier);
            }
            if (myParty.Contains(myAdventure.getFriend())) {
                totalCost -= myAdventure.getFriend().getCharacterCost(myTier);
            }
            return totalCost;
        }
    }
    //int between zero and 100, the closer to zero the better the quest result
    public int getMyRoll {
        get {
            return Mathf.Abs(100 - myRoll);
        }
        set {
            myRoll = value;
            //roll between one and 100
            //closer to zero the better the result
            //fails if it's equal to or higher than RollToBeat
        }
    }
    /// <summary>
    /// When rollToBeat is below 100 the getter returns 100 minus rollToBeat: 40 reads as 60, 0 (the
    /// value after a reset) reads as 100, and -20 reads as 120. Any value of 100 or more reads as
    /// 12.
    /// </summary>
    public int getSuccessChance {
        get {
            if (rollToBeat < 100) { //Don't add the extra, or our partystr 1 guys don't have a chance
                return Mathf.Abs(100 - rollToBeat);
            } else {
                return 12;
            }
        }
        // The setter stores the raw value, so reading it back gives the inverted number, not the
        // value that was set.
        set {
            rollToBeat = value;
            //manager tick adds logic to the successChance.
            //the lower teh successChance the better the result
            //100 is the worst result
        }
    }
    public int getGoldDelta {
        get {
            return goldChange;
        }
        set {
            goldChange = value;
        }
    }
}
