/*
 * Connects the scene's adventure UI panels to the current Adventure. In Awake each of five panels
 * gets a back reference to this manager, and the panels then call the forwarding methods here,
 * which pass through to an Adventure fetched lazily from GameManager. The manager also opens and
 * closes panels through their ActivatePanel/DeactivatePanel methods. It keeps an adventuring flag
 * and a scene Blur effect on from StartAdventure until EndFriendStage, so both mark the span in
 * which an adventure is running. Two static accessors find the instance in the scene: one caches
 * on first read, the other relies on the reference stored in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;

public class AdventureUIManager : MonoBehaviour
{
    public RectTransform QuestPanel;
    public RectTransform SwipingPanel;
    public RectTransform PartyBuildindPanel;
    public RectTransform AdventurePanel;
    public RectTransform PostAdventurePanel;

    /// <summary>
    /// These panel components must be assigned in the inspector: Awake dereferences the first five
    /// to hand them this manager, and the activate/deactivate methods call into all six;
    /// _merchantPanel is the one that receives no back reference here.
    /// </summary>
    public QuestPanel _questPanel;
    public SwipingPanel _swipingPanel;
    public PartyBuildingPanel _partyBuildingPanel;
    public AdventurePanel _adventurePanel;
    public PostAdventurePanel _postAdventurePanel;
    public MerchantPanel _merchantPanel;

    /// <summary>
    /// Found once in Awake and null when the scene has no Blur, which is why every place that
    /// toggles it checks for null first.
    /// </summary>
    private Blur myBlur;
    /// <summary>
    /// True from StartAdventure until EndFriendStage; other code reads it only through
    /// isAdventuring.
    /// </summary>
    private bool adventuring;
    Adventure _adventure;
    /// <summary>
    /// _adventureUIManager is set in Awake and read by getAdventureUIManager, while _instance is
    /// filled on the first read of Instance; the two are filled independently even though both
    /// point at this component when one exists.
    /// </summary>
    private static AdventureUIManager _adventureUIManager;
    private static AdventureUIManager _instance;

    public static AdventureUIManager Instance
    {
        get
        {
            // On the first read the scene is searched and the result cached; when no manager
            // exists this returns null without logging, so callers must check the result.
            if (_instance == null)
            {
                if (FindObjectOfType<AdventureUIManager>() == null)
                {
                    return null;
                }
                _instance = FindObjectOfType<AdventureUIManager>();
                return _instance;
            }
            return _instance;
        }
    }

    public static AdventureUIManager getAdventureUIManager
    {
        get
        {
            AdventureUIManager tempUIManager = null;
            // Once Awake has run, the stored reference is returned directly. Before that, the
            // scene is searched on every call and the result is not stored, and an error is logged
            // with a null return when no manager exists.
            if (_adventureUIManager != null)
            {
                return _adventureUIManager;
            }

            if (_adventureUIManager == null)
            {
                tempUIManager = FindObjectOfType<AdventureUIManager>();
            }

            if (tempUIManager == null)
            {
                Debug.LogError("an object is trying to refrence the adventureUIManager and there is not one in the scene!");
                tempUIManager = null;
            }
            return tempUIManager;
        }
    }

    Adventure myAdventure
    {
        get
        {
            // The Adventure is taken from GameManager on first use and kept. If that getter
            // returns null, nothing is cached and the next read asks again. Every forwarding
            // method below goes through this property except GetSelectedParty.
            if (_adventure != null)
            {
                return _adventure;
            }

            _adventure = GameManager.Instance.getAdventure;
            return _adventure;
        }
    }

    public bool isAdventuring
    {
        get { return adventuring; }
    }

    public void ActivateMerchPanel()
    {
        _merchantPanel.ActivatePanel();
    }

    public void DeactivateMerchPanel()
    {
        _merchantPanel.DeactivatePanel();
    }

    public List<MerchantPerk> getPerkList()
    {
        return myAdventure.getPerkList();
    }

    public void SelectPerk(MerchantPerk selectedPerk)
    {
        myAdventure.SelectPerk(selectedPerk);
    }

    public void ActivateQuestPanel()
    {
        _questPanel.ActivatePanel();
    }

    public void ActivateSwipingPanel()
    {
        _swipingPanel.ActivatePanel();
    }

    public void ActivatePartyBuildingPanel()
    {
        _partyBuildingPanel.ActivatePanel();
    }

    public void ActivateAdventurePanel()
    {
        _adventurePanel.ActivatePanel();
    }

    public void ActivatePostAdventurePanel()
    {
        _postAdventurePanel.ActivatePanel();
    }

    public void DeActivateQuestPanel()
    {
        _questPanel.DeactivatePanel();
    }

    public void DeActivateSwipingPanel()
    {
        _swipingPanel.DeactivatePanel();
    }

    public void DeActivatePartyBuildingPanel()
    {
        _partyBuildingPanel.DeactivatePanel();
    }

    public void DeActivateAdventurePanel()
    {
        _adventurePanel.DeactivatePanel();
    }

    public void DeActivatePostAdventurePanel()
    {
        _postAdventurePanel.DeactivatePanel();
    }

    private void Awake()
    {
        // Stores this component for the static getAdventureUIManager accessor before the panels
        // are wired.
        _adventureUIManager = gameObject.GetComponent<AdventureUIManager>();
        _questPanel.adventureUIManager = this;
        _swipingPanel.adventureUIManager = this;
        _partyBuildingPanel.adventureUIManager = this;
        _adventurePanel.adventureUIManager = this;
        _postAdventurePanel.adventureUIManager = this;
        // Requires a Canvas component on the same GameObject; the camera used is whichever
        // Camera.main is at Awake time.
        gameObject.GetComponent<Canvas>().worldCamera = Camera.main;
        if (FindObjectOfType<Blur>() != null)
        {
            myBlur = FindObjectOfType<Blur>();
            // The blur starts disabled so that it is visible only while an adventure runs:
            // StartAdventure enables it and EndFriendStage disables it again.
            myBlur.enabled = false;
        }
    }

    //when the user chooses confirm after deciding on a quest
    public void StartAdventure()
    {
        //begin the adventure
        myAdventure.StartAdventure();
        // Set after the Adventure has started, so isAdventuring stays false if StartAdventure on
        // the Adventure throws.
        adventuring = true;
        if (myBlur != null)
        {
            myBlur.enabled = true;
        }
    }

    public AdventureData getData
    {
        get
        {
            return myAdventure.getAdventureData;
        }
    }

    public int getTier
    {
        get
        {
            return myAdventure.getAdventureTier;
        }
    }

    public List<Quest> getQuestDeck()
    {
        return myAdventure.GetQuestDeck();
    }

    //called during the quest panel and then reconfirmed later
    public void SetQuest(Quest questToSet)
    {
        myAdventure.SelectQuest(questToSet);
    }

    //gets the friend character
    public Character GetFriend()
    {
        return myAdventure.getFriend();
    }

    public List<Character> getCharacterDeck()
    {
        return myAdventure.GetCharacterDeck();
    }

    public List<Character> BonusCharacters()
    {
        return myAdventure.GetBonusCharacters();
    }

    public int GetBonusSwipeCost()
    {
        return myAdventure.GetBonusCharacterCost();
    }

    public void inviteCharacters(List<Character> invitedCharacters)
    {
        myAdventure.SelectCharacters(invitedCharacters);
    }

    //returns the current gold the Player has
    public int getCurGold()
    {
        return myAdventure.GetCurGold();
    }

    public void SpendSuperLikeGold(int cost)
    {
        myAdventure.SpendGoldSuperLike(cost);
    }

    //returns a list of characters and their corresponding responses
    public List<Character> getCharactersWithResponses()
    {
        return myAdventure.GetCharacterResponses();
    }

    public void SetParty(List<Character> newParty) //called on confrim on party building
    {
        myAdventure.SetSelectedParty(newParty);
    }

    public List<Character> GetSelectedParty()
    {
        // Reads the cached field instead of the lazy myAdventure property, so an earlier call
        // through myAdventure must have filled the cache before this is used.
        return _adventure.GetSelectedParty();
    }

    //returns a bool if the postAdventurePanel can request a new tweet
    public bool CanGetTweet
    {
        // Forwards the Adventure's remainingTweets flag; this is meant to be checked before each
        // GetTweet call.
        get { return myAdventure.remainingTweets; }
    }

    //returns a new tweet that should be used by the postAdventurePanel (will not give the same tweet twice)
    public Tweet GetTweet()
    {
        return myAdventure.GetTweet();
    }

    public void RecieveFork(Fork chosenFork)
    {
        myAdventure.RecieveFork(chosenFork);
    }

    public void ActivateFinalRollPanel()
    {
        // The adventure panel's coroutine is started on this manager, so it stops if this
        // manager's GameObject is deactivated or destroyed, not the panel's.
        IEnumerator coroutine = _adventurePanel.ActivateFinalRollButton();
        StartCoroutine(coroutine);
    }

    public int getFinalRoll()
    {
        return myAdventure.getFinalRoll();
    }

    public int GetRollToBeat()
    {
        return myAdventure.GetRollToBeat();
    }

    public QuestResult GetFinalQuestResult()
    {
        return myAdventure.GetFinalQusetResult();
    }

    public void FinishQuest()
    {
        myAdventure.FinishQuest();
    }

    public void StartRevengeQuest()
    {
        myAdventure.StartRevengeQuest();
    }

    public int getPartyCost
    {
        get { return myAdventure.GetPartyCost; }
    }

    public float GetCurrentMorale()
    {
        return myAdventure.GetMoraleValue();
    }

    public Encounter getCurrentEncounter()
    {
        return myAdventure.GetCurrentEncoutner();
    }

    public List<TraitEncounterInteraction> getEncounterInteractions()
    {
        return myAdventure.GetCurrentEncounterInteractions();
    }

    public List<TraitEncounterInteraction> getQuestInteractions()
    {
        return myAdventure.GetTraitQuestInteractions();
    }

    public void SelectQuestInteraction(TraitEncounterInteraction newInteraction)
    {
        myAdventure.RecieveQuestInteraction(newInteraction);
    }

    public Quest GetSelectedQuest()
    {
        return myAdventure.GetSelectedQuest();
    }

    public int GetBonusGold()
    {
        return myAdventure.GetBonusGold();
    }

    public void ReRollSuccess()
    {
        myAdventure.ReCalculateQuestSuccess(); //on retry btn
    }

    public string GetStory()
    {
        return myAdventure.GetCurrentStory();
    }

    public void CheckGameOver()
    {
        myAdventure.CheckGameOver();
    }

    public FriendPanelStage StartFriendPanelStage()
    {
        return myAdventure.StartFriendPanel();
    }

    public void TryToKeepFriend(bool decision)
    {
        myAdventure.TryToKeepFriend(decision);
    }

    public FriendPanelStage PostCurrentFriendPanelStage()
    {
        return myAdventure.PostCurrentFriendPanelStage();
    }

    public bool KeepFriendResults()
    {
        return myAdventure.KeepFriendResults();
    }

    public int BribeFriendCost()
    {
        return myAdventure.BribeFriendCost();
    }

    public bool TryToBribeFriend(Character bribingCharacter)
    {
        return myAdventure.TryToBribeFriend(bribingCharacter);
    }

    public bool BribeResults()
    {
        return myAdventure.BribeResults();
    }

    public bool TryToAddFriendResults(Character selectedCharacter)
    {
        return myAdventure.AddFriendResults(selectedCharacter);
    }

    public int GetCharacterRollChance(Character checkingCharacter)
    {
        return myAdventure.FriendSuccessChance(checkingCharacter);
    }

    public void AbandonBribing()
    {
        myAdventure.AbandonBribing();
    }

    public void DumpFriend()
    {
        myAdventure.DumpFriend();
    }

    public List<Character> PotentialNewFriendList()
    {
        return myAdventure.PotentialNewFriendList();
    }

    public void AddNewFriend(Character selectedFriend)
    {
        myAdventure.AddNewFriend(selectedFriend);
    }

    public void EndFriendStage()
    {
        // Closes the span opened by StartAdventure: the blur goes off, the Adventure finishes its
        // friend stage, the incoming-tweet sound plays, and isAdventuring becomes false.
        if (myBlur != null)
        {
            myBlur.enabled = false;
        }
        myAdventure.EndFriendStage();
        AudioManager.Instance.IncomingTweet();
        adventuring = false;
    }
}
