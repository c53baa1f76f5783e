/*
 * Runs one adventure from start to finish by passing calls from the UI to one shared AdventureData
 * and to a set of stage processors, each built with a reference back to this object.
 * StartAdventure resets the data and opens either the merchant or the quest panel. SelectPerk,
 * GetQuestDeck, SelectQuest, SelectCharacters and SetSelectedParty each move the flow one panel
 * forward. Tweets are then drawn one by one with GetTweet until remainingTweets reports none left,
 * which scores the quest and opens the final roll panel. FinishQuest hands out rewards and checks
 * for game over, and EndFriendStage resets the data and passes the result back to the game
 * manager.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class Adventure {
    protected GameManager myGameManager;
    protected AdventureData _adventureData;
    protected ChooseQuestProcessor _chooseQuestProcessor;
    protected InviteProcessor _inviteProcessor;
    protected PartyProcessor _partyProcessor;
    protected QuestProcessor _questProcessor;
    protected FriendProcessor _friendProcessor;
    protected AdventureUIManager uiManager;
    protected MerchantProcessor _merchProcessor;
    /// <summary>
    /// The parameterless constructor leaves the data, every processor and uiManager null, so most
    /// members throw unless a subclass assigns them.
    /// </summary>
    public Adventure() { }
    public Adventure(GameManager myGm) {
        myGameManager = myGm;
        _adventureData = new AdventureData(this);
        _chooseQuestProcessor = new ChooseQuestProcessor(this);
        _inviteProcessor = new InviteProcessor(this);
        _partyProcessor = new PartyProcessor(this);
        _questProcessor = new QuestProcessor(this);
        _friendProcessor = new FriendProcessor(this);
        _merchProcessor = new MerchantProcessor(this);
        // The UI manager is captured once, at construction time, and the reference is never looked
        // up again.
        uiManager = AdventureUIManager.Instance;
    }
    public GameManager getGameManager {
        get { return myGameManager; }
    }
    public AdventureData getAdventureData {
        get {
            return _adventureData;
        }
    }
    public ChooseQuestProcessor getChooseQuestProcessor {
        get {
            return _chooseQuestProcessor;
        }
    }
    public InviteProcessor getInviteProcessor {
        get {
            return _inviteProcessor;
        }
    }
    public PartyProcessor getPartyProcessor {
        get {
            return _partyProcessor;
        }
    }
    public QuestProcessor getQuestProcessor {
        get {
            return _questProcessor;
        }
    }
    public FriendProcessor getFriendProcessor {
        get {
            return _friendProcessor;
        }
    }

    //In case we need to do anything with the quest
    public virtual void StartAdventure() {
        //disable perk and potion panels
        UIManager.Instance.HidePerks();
        if (getGameManager.getCurPath.getContract != null) {
            UIManager.Instance.UpdateContract(getGameManager.getCurPath.getContract);
        }
        // ResetData also clears the tier, the current perk and the modifier stats, so the tier has
        // to be assigned after this line. If the two lines were swapped, getPartyCost would price
        // every character at tier 0.
        getAdventureData.ResetData();
        uiManager.gameObject.SetActive(true);
        getAdventureData.getTier = getGameManager.getPlayer.getSetTier;
        // The merchant roll decides which panel opens first. When the merchant panel opens, the
        // quest panel is reached later through SelectPerk.
        if (_merchProcessor.rollForMerchant()) {
            uiManager.ActivateMerchPanel();
        } else {
            uiManager.ActivateQuestPanel();
        }
    }
    public int getAdventureTier {
        get {
            return _adventureData.getTier;
        }
    }
    public virtual List<MerchantPerk> getPerkList() {
        return _merchProcessor.getPerkSelection();
    }
    /// <summary>
    /// A null perk is still passed to the merchant processor, and the panels still switch, but
    /// neither the contract nor the ticket display is updated. Contract perks update the contract
    /// display and all other perks update the ticket display.
    /// </summary>
    public void SelectPerk(MerchantPerk incPerk) {
        _merchProcessor.SelectPerk(incPerk);
        uiManager.DeactivateMerchPanel();
        uiManager.ActivateQuestPanel();
        if (incPerk != null) {
            if (incPerk.getIsContract) {
                UIManager.Instance.UpdateContract(incPerk);
            } else {
                UIManager.Instance.UpdateTicket(incPerk);
            }
        }
    }
    /// <summary>
    /// Besides returning the deck, this applies the path contract and the chosen perk to the
    /// adventure data. UpdateStatsFromMerchant adds the starting morale modifier to successChance
    /// on every call, so calling this twice adds the modifier twice.
    /// </summary>
    public virtual List<Quest> GetQuestDeck() {
        if (getGameManager.getCurPath.getContract != null) {
            getGameManager.getCurPath.getContract.Activate(getAdventureData);
        }
        if (getAdventureData.getCurPerk != null) {
            getAdventureData.getCurPerk.Activate(getAdventureData);
            // For a RewardsCardMember perk, the path's merchant chance is updated three times in a
            // row: once with true, then twice with false.
            if (getAdventureData.getCurPerk is RewardsCardMember) {
                getGameManager.getCurPath.UpdateMerchantChance(true);
                getGameManager.getCurPath.UpdateMerchantChance(false);
                getGameManager.getCurPath.UpdateMerchantChance(false);
            }
        }
        getAdventureData.UpdateStatsFromMerchant();
        return _chooseQuestProcessor.getQuestDeck();
    }
    public virtual void SelectQuest(Quest QuestSelected) {
        _chooseQuestProcessor.SetQuest(QuestSelected);
        uiManager.DeActivateQuestPanel();
        uiManager.ActivateSwipingPanel();
    }
    public virtual Quest GetSelectedQuest() {
        return _chooseQuestProcessor.GetSelectedQuest();
    }

    public virtual Character getFriend() {
        return _friendProcessor.getFriend();
    }
    
    public virtual List<Character> GetCharacterDeck() {
        return _inviteProcessor.GetPotentialCharacters();
    }
    public int GetBonusCharacterCost() {
        return _inviteProcessor.BonusSwipeCost();
    }
    public List<Character> GetBonusCharacters() {
        return _inviteProcessor.GetBonusSwipingCharacters();
    }

    public virtual void SelectCharacters(List<Character> selectedChar) {
        _inviteProcessor.ProcessMatches(selectedChar);
        uiManager.DeActivateSwipingPanel();
        uiManager.ActivatePartyBuildingPanel();
    }
    public virtual List<Character> GetCharacterResponses() {
        return _inviteProcessor.GetPartyWithRespones();
    }
    /// <summary>
    /// The party is stored before it is paid for and before the quest starts, so both later steps
    /// see the new party.
    /// </summary>
    public virtual void SetSelectedParty(List<Character> newParty) {
        _partyProcessor.RecieveSelectedParty(newParty);
        _partyProcessor.PayForParty();
        _questProcessor.StartQuest();
        uiManager.DeActivatePartyBuildingPanel();
        uiManager.ActivateAdventurePanel();
    }

    /// <summary>
    /// The gold is subtracted without any check, so the balance can go negative. CheckGameOver
    /// treats a negative balance as a lost run.
    /// </summary>
    public virtual void SpendGoldSuperLike(int cost) {
        getGameManager.getPlayer.getSetGold -= cost;
    }
    public virtual int GetCurGold() {
        return getGameManager.getPlayer.getSetGold;
    }
    public virtual List<Character> GetSelectedParty() {
        return _partyProcessor.GetSelectedParty();
    }
    /// <summary>
    /// Reading this property has side effects. Whenever the tweet list is empty, each read scores
    /// the quest again and reopens the final roll panel.
    /// </summary>
    public virtual bool remainingTweets {
        get {
            if (_adventureData.getTweets.Count > 0) {
                return true;
            }
            _questProcessor.CalculateQuestSuccess();
            uiManager.ActivateFinalRollPanel();
            
            
            return false;
        }
    }

    /// <summary>
    /// This recalculates only while a bonus spin is available and then uses the spin up, so each
    /// granted spin gives exactly one extra calculation.
    /// </summary>
    public void ReCalculateQuestSuccess() {
        if (getAdventureData.getModStats.getBonusSpin) {
            _questProcessor.CalculateQuestSuccess();
            getAdventureData.getModStats.getBonusSpin = false;
        }
    }

    /// <summary>
    /// Morale is scaled in two steps. Negative values are first multiplied by the negative-only
    /// modifier, then every value is multiplied by the interaction modifier, flooring after each
    /// step. For example, -10 with a negative modifier of 0.5 gives -5, and with an interaction
    /// modifier of 1.5 it then gives FloorToInt(-7.5) = -8. Flooring pushes negative results
    /// further from zero.
    /// </summary>
    public Tweet GetTweet() {
        Tweet newTweet = _questProcessor.SendTweet();
        if(newTweet != null) {
            if (newTweet.moraleValue != 0) {
                if (newTweet.moraleValue < 0 && getAdventureData.getModStats.getNegativeOnlyInteractionMode != 1 ) {
                    newTweet.moraleValue = Mathf.FloorToInt(newTweet.moraleValue * getAdventureData.getModStats.getNegativeOnlyInteractionMode);
                }
                if (getAdventureData.getModStats.getInteractionMod != 1) {
                    newTweet.moraleValue = Mathf.FloorToInt(newTweet.moraleValue * getAdventureData.getModStats.getInteractionMod);
                }

                // The scaled value changes the running success chance and is then credited to
                // exactly one breakdown bucket: a preference, a trait interaction or, failing
                // both, an encounter.
                getAdventureData.ModifySuccessChance += newTweet.moraleValue;

                if (newTweet.getPref != null) {
                    getAdventureData.getMoraleFromPref += newTweet.moraleValue;
                } else if (newTweet.getInteraction != null) {
                    getAdventureData.getMoraleFromTraits += newTweet.moraleValue;
                } else {
                    getAdventureData.getMoraleFromEncoutners += newTweet.moraleValue;
                }
            }
            // The sender of a betrayal tweet is stored so that StartRevengeQuest has a target.
            if (newTweet.getResult == QuestResult.betrayal) {
                getAdventureData.getBetrayer = newTweet.getSender;
            }
            return newTweet;
        }
        // Running out of tweets ends the quest the same way remainingTweets does: the quest is
        // scored, the final roll panel opens and null is returned.
        Debug.LogError("trying to get a tweet from the adventure when there are none left");

        _questProcessor.CalculateQuestSuccess();
        uiManager.ActivateFinalRollPanel();
        return null;
    }
    public void RecieveFork(Fork selectedFork) {
        _questProcessor.RecieveFork(selectedFork);
    }

    public virtual int getFinalRoll() {
        return getAdventureData.getMyRoll;
    }

    /// <summary>
    /// This returns the derived getSuccessChance, not the running ModifySuccessChance. The two are
    /// separate fields.
    /// </summary>
    public virtual int GetRollToBeat() {
        return getAdventureData.getSuccessChance;
    }
    //returns the party str of the current adventure
    public virtual int GetPartyStr() {
        return getAdventureData.getPartyStr;
    }

    public virtual int GetQuestDifficulty() {
        return getAdventureData.curQuest.difficulty;
    }

    public virtual QuestResult GetFinalQusetResult() {
        return _questProcessor.GetQuestResult();
    }
    public int GetBonusGold() {
        return _questProcessor.GetBonusGold();
    }
    /// <summary>
    /// Rewards are paid only on success. The adventure panel closes before CheckGameOver, which
    /// then opens either the game-over screen or the next screen.
    /// </summary>
    public virtual void FinishQuest() {
        if (_questProcessor.QuestSuccessful()) {
            _questProcessor.GiveQuestReward();
        }
        uiManager.DeActivateAdventurePanel();
        CheckGameOver();
    }

    public virtual void StartRevengeQuest() {
        // A missing betrayer is only logged, and the processor is still called with null.
        if(_adventureData.getBetrayer == null) {
            Debug.LogError("Somehow we've started a revenge quest without first setting the character we're going on revenge on");
        }
        _questProcessor.StartRevengeQuest(_adventureData.getBetrayer);
        
    }
    public virtual void StartRevengeQuestOnUI() {
        uiManager.DeActivateAdventurePanel();
        uiManager.ActivateAdventurePanel();
    }
    

    public int GetPartyCost {
        get {
            return getAdventureData.getPartyCost;
        }
    }
    /// <summary>
    /// This returns the running morale-adjusted chance, which starts at 50, widened from int to
    /// float.
    /// </summary>
    public float GetMoraleValue() {
        return getAdventureData.ModifySuccessChance;
    }

    public Encounter GetCurrentEncoutner() {
        return _questProcessor.CurrentEncounter();
    }
    public List<TraitEncounterInteraction> GetCurrentEncounterInteractions() {
        return _questProcessor.GetListOfInteractions();
    }
    public List<TraitEncounterInteraction> GetTraitQuestInteractions() {
        return _questProcessor.GetQuestInteractions();
    }
    public void RecieveQuestInteraction(TraitEncounterInteraction selectedInteraction) {
       _questProcessor.ProcessTraitEncounterInteraction(selectedInteraction);
    }
    public string GetCurrentStory() {
        return _questProcessor.GetStory();
    }
    public FriendPanelStage StartFriendPanel() {
        return _friendProcessor.InitialState();
    }
    public virtual void TryToKeepFriend(bool playerDecision) {
        Debug.LogError("Trying to call an old function that no longer exists, try calling AddFriendResults instead");

    }
    public FriendPanelStage PostCurrentFriendPanelStage() {
        return _friendProcessor.PostCurrentFriendState();
    }
    public virtual bool AddFriendResults(Character selectedCharacter) {
        return _friendProcessor.RollToKeepFriend(selectedCharacter);
    }
    public int FriendSuccessChance(Character checkingCharacter) {
        return _friendProcessor.characterRollChance(checkingCharacter);
    }
    public virtual bool KeepFriendResults() {
        return _friendProcessor.KeepFriendResults();
    }

    public virtual int BribeFriendCost() {
        return _friendProcessor.GetFriendBribeCost();
    }

    public virtual bool TryToBribeFriend(Character bribingCharacter) {
        return _friendProcessor.BribeFriend(bribingCharacter);
    }
    public virtual bool BribeResults() {
        return getAdventureData.bribedFriend;
    }

    public void AbandonBribing() {
        _friendProcessor.AbondonBribing();
    }

    public void DumpFriend()  {
        _friendProcessor.DumpFriend();
    }

    public List<Character> PotentialNewFriendList() {
        return _friendProcessor.PotentialNewFriends();
    }

    public void AddNewFriend(Character selectedFriend) {
        _friendProcessor.AddNewFriend(selectedFriend);
    }

    /// <summary>
    /// Only a gold balance below zero loses the run; zero still counts as a normal finish. On a
    /// loss, the adventure data is reset, the save entry for the current path's run is reset, the
    /// character pool is respawned, the save is written and the game-over screen is shown.
    /// </summary>
    public void CheckGameOver() {
        if (myGameManager.getPlayer.getSetGold < 0) {
            //lose the game, move back to starting node
            getAdventureData.ResetData();
            myGameManager.getSave.getDataById(myGameManager.getCurPath.getPathMap.getPathID).ResetRun();
            myGameManager.getCharacterManager.getCharPool.SpawnCharacters(myGameManager.getCharacterManager);
            LoadSaveUtility.Save(myGameManager.getSave);
            UIManager.Instance.DisplayGameOver();
        } else {
            // Achievements are checked only when a checker instance exists. The current node is
            // then read through GameManager.Instance rather than through myGameManager.
            if (AchievementChecker.Instance != null) {
                AchievementChecker.Instance.FinishQuest(getAdventureData);
                AchievementChecker.Instance.CheckGold(myGameManager.getPlayer.getSetGold);
            }
            
            if(GameManager.Instance.getCurPath.getCurNode.myType == NodeType.PathFinalQuest) {
                GameManager.Instance.getCurPath.FinishQuest();
            } else {
                uiManager.ActivatePostAdventurePanel();
            }
        }
    }
    
    public void EndFriendStage() {
        //disable perk and potion panels
        UIManager.Instance.HidePerks();
        if (getGameManager.getCurPath.getContract != null) {
            UIManager.Instance.UpdateContract(getGameManager.getCurPath.getContract);
        }

        //get something that tells me where we are on the path
        bool success = _questProcessor.QuestSuccessful();
        getAdventureData.ResetData();
        uiManager.DeActivatePostAdventurePanel();
        getGameManager.CheckForEvents(success);
        
    }
}
