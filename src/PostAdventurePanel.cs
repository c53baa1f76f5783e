using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Class that manages the recap at the end of an adventure
/// Also handles the camp upgrading
/// </summary>
public class PostAdventurePanel : UIPanel
{
    #region Events
    public delegate void PanelEvent();
    private PanelEvent SummaryTip;
    private PanelEvent InviteFriendTip;
    private PanelEvent ContinueAdventureTip;
    private PanelEvent UpgradeTavern;

    /// <summary>
    /// These properties expose the delegates so other code can hook up tips and the tavern upgrade;
    /// each setter replaces any earlier handler.
    /// </summary>
    public PanelEvent getUpgradeTavernEvent { set { UpgradeTavern = value; } get { return UpgradeTavern; } }
    public PanelEvent getSummaryEvent { set { SummaryTip = value; } get { return SummaryTip; } }
    public PanelEvent getInviteFriendTip { set { InviteFriendTip = value; } get { return InviteFriendTip; } }
    public PanelEvent getContinueAdventureTip { set { ContinueAdventureTip = value; } get { return ContinueAdventureTip; } }

    #endregion

    #region Serialized Variables
    public AdventureUIManager adventureUIManager;

    [SerializeField] private TextMeshProUGUI storyText;
    [SerializeField] private TextMeshProUGUI questTitleText;
    [SerializeField] private TextMeshProUGUI campCurrentLevel;
    [SerializeField] private TextMeshProUGUI questCurrentTier;
    [SerializeField] private TextMeshProUGUI campUpgradeCost;

    [SerializeField] private DisplayAdventureData myAdventureData = null;

    [SerializeField] private Button StoryButton;
    [SerializeField] private GameObject continueButton;
    [SerializeField] private CampUpgrader myUpgrader;

    [SerializeField] private List<CharacterCard> invitedCharacters = new List<CharacterCard>();

    //Friend Anoucement Cards
    [SerializeField] private GameObject bribePanel = null;
    [SerializeField] private GameObject friendSuccessPanel = null;
    [SerializeField] private List<TextMeshProUGUI> friendSuccessChanceRoll = new List<TextMeshProUGUI>();
    [SerializeField] private TextMeshProUGUI bribeCostText = null;
    #endregion

    #region Unserialized Variables
    #region Scene Objects
    [SerializeField] private GameObject sumamryPanel;
    [SerializeField] private GameObject storyPanel;
    [SerializeField] private GameObject campWarning;
    #endregion

    private bool attemptedToInvite = false;

    private Character attemptedNewFriend = null;

    private int bribeAttempts = 0;
    private List<Character> myParty = new List<Character>();
    /// <summary>
    /// Scale taken off each card per fixed step; from a scale of 1 it takes about 30 steps to drop
    /// below 0.1.
    /// </summary>
    private float decreaseSizeSpeed = 0.03f;
    #endregion

    #region Inherited Functions
    /// <summary>
    /// Inherited function
    /// Turn on the panel and display the story of the quest
    /// </summary>
    public override void ActivatePanel()
    {
        //Reset everything
        myUpgrader.gameObject.SetActive(false);
        // Cleared each time the panel opens; UpdateCampValues sets it again.
        campWarning.gameObject.SetActive(false);

        // Cleared so a new adventure allows one fresh invite attempt; SelectCharacterToInvite
        // ignores clicks while this is true.
        attemptedToInvite = false;
        bribeAttempts = 0;
        attemptedNewFriend = null;

        continueButton.gameObject.SetActive(false);

        //Dispaly all importnat info
        DisplayInvitedCharacters();
        DisplaySummary();
        DisplayStory();

        bribePanel.gameObject.SetActive(false);
        friendSuccessPanel.gameObject.SetActive(false);

        // The panel must be active before any coroutine starts, because StartCoroutine fails on an
        // inactive object.
        gameObject.SetActive(true);

        UpdateCampValues();
        if (InviteFriendTip != null) { InviteFriendTip.Invoke(); }

        // With friends disabled, every card shrinks away at once and the continue button appears
        // without a choice.
        if (!adventureUIManager.getData.getModStats.getCanHaveFriend)
        {
            NoFriendsAllowed();
        }
    }

    /// <summary>
    /// show the cards of the characters that you can invite
    /// </summary>
    private void DisplayInvitedCharacters()
    {
        myParty = adventureUIManager.GetSelectedParty();

        // Resetting every card, not just the party's, clears slots left over from a larger party
        // last time.
        for (int i = 0; i < invitedCharacters.Count; i++)
        {
            invitedCharacters[i].ResetData();
        }

        // Called after myParty is refreshed, because it indexes friendSuccessChanceRoll by party
        // position.
        UpdateFriendSuccessChance();

        //Disaplay each character card
        for (int i = 0; i < myParty.Count; i++)
        {
            // Re-enabled because TryToInviteCharacter turns off the hover popup on cards that were
            // shrunk away.
            if (invitedCharacters[i].gameObject.GetComponent<PopUpOnHover>() != null)
            {
                invitedCharacters[i].gameObject.GetComponent<PopUpOnHover>().enabled = true;
            }

            //if its the chosen character set everything and enable the button
            if (myParty[i] == adventureUIManager.GetFriend())
            {
                // The current friend is shown at the player's friend tier; everyone else is shown
                // at the quest tier.
                invitedCharacters[i].DisplayCharacterTruth(myParty[i], GameManager.Instance.getPlayer.getFriendTier, true);
                invitedCharacters[i].gameObject.GetComponent<Button>().enabled = true;
                invitedCharacters[i].gameObject.SetActive(true);
            }
            //Otherwise activate all the cards and enable the buttons
            else
            {
                invitedCharacters[i].DisplayCharacterTruth(myParty[i], adventureUIManager.getTier, false);
                invitedCharacters[i].gameObject.GetComponent<Button>().enabled = true;
                invitedCharacters[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Update the displayed success chance to be invited by the player
    /// </summary>
    public void UpdateFriendSuccessChance()
    {
        int tempChance = 0;

        for (int i = 0; i < myParty.Count; i++)
        {
            tempChance = adventureUIManager.GetCharacterRollChance(myParty[i]);
            // Shown chance is capped at 100%; a roll chance of 130 reads as "100%".
            if (tempChance > 100) { tempChance = 100; }
            friendSuccessChanceRoll[i].text = tempChance + "%";
        }

        UpdateCampValues();
    }

    /// <summary>
    /// Display the sumary that shows how the player or the friend did
    /// </summary>
    private void DisplaySummary()
    {
        myAdventureData.Init(adventureUIManager.getData);
        if (SummaryTip != null) { SummaryTip.Invoke(); }
    }

    /// <summary>
    /// Update the camp level and quest tier, warn if the camp level is below the quest tier
    /// </summary>
    private void UpdateCampValues()
    {
        campCurrentLevel.text = GameManager.Instance.getTavern.tavernLevel.ToString();
        questCurrentTier.text = adventureUIManager.getTier.ToString();

        // The warning shows while the camp is below the tier and goes once an upgrade reaches it.
        if (GameManager.Instance.getTavern.tavernLevel < adventureUIManager.getTier)
        {
            campWarning.gameObject.SetActive(true);
        }
        else
        {
            campWarning.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Upgrade the tavern 
    /// Play the audio
    /// </summary>
    public void UpgradeCamp()
    {
        AudioManager.Instance.UpgradeTavern();
        myUpgrader.Init(GameManager.Instance, this);
    }

    /// <summary>
    /// Disaply the story text
    /// If the quest is incomplete then we dont read the story/succcess guaranteed 
    /// </summary>
    private void DisplayStory()
    {
        questTitleText.text = adventureUIManager.GetSelectedQuest().objective;
        // The story only shows after a story-path quest that ended in neither failure nor
        // betrayal; otherwise the summary shows instead.
        if (GameManager.Instance.getCurPath.getCurNode.myType == NodeType.PathStoryQuest && adventureUIManager.GetFinalQuestResult() != QuestResult.failure
            && adventureUIManager.GetFinalQuestResult() != QuestResult.betrayal)
        {
            string tempStr = adventureUIManager.GetStory();
            // An empty story leaves storyText as it was, but the story panel is still shown.
            if(tempStr != string.Empty)
            {
                storyText.text = tempStr;

                if(GameManager.Instance.getCurPath.getContract != null && GameManager.Instance.getCurPath.getContract is WhoReadsStory)
                {
                    // Under the WhoReadsStory contract the story is still shown, but struck
                    // through.
                    storyText.fontStyle = TMPro.FontStyles.Strikethrough;
                }
                else
                {
                    storyText.fontStyle = TMPro.FontStyles.Normal;
                }
            }
            storyPanel.gameObject.SetActive(true);
            sumamryPanel.gameObject.SetActive(false);
            StoryButton.gameObject.SetActive(true);
        }
        else
        {
            storyPanel.gameObject.SetActive(false);
            sumamryPanel.gameObject.SetActive(true);
            StoryButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Chose the character that you want to invite
    /// If you choose one,kill off the rest and check if its a valid move or not
    /// If not, let the player bribe the character
    /// If you dont choose anyone just kill off all the characters
    /// </summary>
    /// <param name="selectedCard"></param>
    public void SelectCharacterToInvite(CharacterCard selectedCard)
    {
        if (!adventureUIManager.getData.getModStats.getCanHaveFriend)
        {
            return;
        }

        // Fires on every click, even when an invite was already attempted and the click is then
        // ignored.
        if (UpgradeTavern != null) { UpgradeTavern.Invoke(); }

        if (!attemptedToInvite)
        {
            // Cards and party members share indices, so the card's list position picks the
            // character.
            attemptedNewFriend = myParty[invitedCharacters.IndexOf(selectedCard)];

            //Disable all buttons
            for (int i = 0; i < invitedCharacters.Count; i++ )
            {
                invitedCharacters[i].gameObject.GetComponent<Button>().enabled = false;
            }

            //If you chose a different character than the current one, dump the current one
            if (adventureUIManager.GetFriend() != null && adventureUIManager.GetFriend() != attemptedNewFriend)
            {
                // Keeping the same friend skips the dump, so re-choosing the current friend does
                // not lose them first.
                adventureUIManager.DumpFriend();
            }

            //Focus on this one charcter
            StartCoroutine(TryToInviteCharacter(selectedCard));
        }
    }
    #endregion

    #region Bribing functions
    /// <summary>
    /// Atttempt to bribe the new friend
    /// if it succeeds, set the friend on the adventure ui manager and add the npc as a friend in the main game
    /// if it fails, increase the bribe cost and update the ui
    /// </summary>
    public void BribeCharacter()
    {
        // Each attempt goes through the manager, which is expected to raise the cost that
        // UpdateBribeCost then shows on failure.
        bool tempResult = adventureUIManager.TryToBribeFriend(attemptedNewFriend);

        bribeAttempts++;
        if (tempResult)
        {
            if (AudioManager.Instance != null)
            {
                AudioManager.Instance.FriendSuccess();
            }

            SuccessfullyAddedFriend();
            CustomDebugger.Instance.DebugBehavior("Successfully Bribed Character after " + bribeAttempts + " bribes");

            if(AchievementChecker.Instance != null)
            {
                AchievementChecker.Instance.SuccessfullyBribedFriend();
            }
        }
        else
        {
            if (AudioManager.Instance != null)
            {
                AudioManager.Instance.BribeFriend();
            }

            UpdateBribeCost();
        }
    }

    /// <summary>
    /// Stop trying to bribe the character
    /// throw the character out the tavern
    /// </summary>
    public void AbandonBribing()
    {
        // Only dumps when a friend is actually set; a failed invite may leave none.
        if (adventureUIManager.GetFriend() != null)
        {
            adventureUIManager.DumpFriend();
        }

        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.FriendFail();
        }

        CustomDebugger.Instance.DebugBehavior("Abandoned Bribing after " + bribeAttempts + " bribe attempts");
        bribePanel.gameObject.SetActive(false);
        // Shrinks only the chosen card; the others were already shrunk by TryToInviteCharacter.
        StartCoroutine(KickOutInvitedCharacter());
    }
    #endregion

    #region FriendCard Panel Functions
    /// <summary>
    /// When you choose to not invite a new character on the list
    /// Dump the current character, scale down all the cards and hide them
    /// </summary>
    private void NoFriendsAllowed()
    {
        if (adventureUIManager.GetFriend() != null)
        {
            adventureUIManager.DumpFriend();
        }
        // A null card shrinks every card and then only shows the continue button.
        StartCoroutine(TryToInviteCharacter(null));
    }

    /// <summary>
    /// If an invite succeeds, kick out the current friend, set the new character as the current friend and give the extra friend
    /// Let the player know about it
    /// </summary>
    private void SuccessfullyAddedFriend()
    {
        if(AchievementChecker.Instance != null)
        {
            AchievementChecker.Instance.FriendExFriend(attemptedNewFriend);
        }

        bribePanel.gameObject.SetActive(false);
        friendSuccessPanel.gameObject.SetActive(true);
        continueButton.gameObject.SetActive(true);

        adventureUIManager.AddNewFriend(attemptedNewFriend);
    }

    /// <summary>
    /// If the player wants to try to invite a new friend
    /// Kill off all the other characters
    /// Try to set the character as a friend in the AdventureUIManager
    /// </summary>
    /// <param name="selectedCharacter"></param>
    /// <returns></returns>
    private IEnumerator TryToInviteCharacter(CharacterCard selectedCharacter)
    {
        // Set first so clicks during the shrink animation are ignored.
        attemptedToInvite = true;
        // Stays -1 with no selection, so the loop below shrinks every party card.
        int selectedCharacterIndex = -1;
        if(selectedCharacter != null)
        {
            selectedCharacterIndex = invitedCharacters.IndexOf(selectedCharacter);
        }

        if (selectedCharacter != null)
        {
            attemptedNewFriend = myParty[selectedCharacterIndex];
        }
        else
        {
            attemptedNewFriend = null;
        }

        for(int i = 0; i < myParty.Count; i++)
        {
            if(i != selectedCharacterIndex)
            {
                if (invitedCharacters[i].gameObject.GetComponent<PopUpOnHover>() != null)
                {
                    invitedCharacters[i].gameObject.GetComponent<PopUpOnHover>().enabled = false;
                }
                // The cards shrink one after another, each finishing before the next starts.
                while (invitedCharacters[i].transform.localScale.x > 0.1f)
                {
                    invitedCharacters[i].transform.localScale = new Vector3(invitedCharacters[i].transform.localScale.x - decreaseSizeSpeed,
                        invitedCharacters[i].transform.localScale.y - decreaseSizeSpeed, 1);
                    yield return new WaitForFixedUpdate();
                }
                invitedCharacters[i].gameObject.SetActive(false);
            }
        }

        if (selectedCharacter != null)
        {
            if (adventureUIManager.TryToAddFriendResults(attemptedNewFriend))
            {
                SuccessfullyAddedFriend();
            }
            else
            {
                bribePanel.gameObject.SetActive(true);
                // The result is thrown away; this call seems to be needed only so BribeFriendCost
                // has a value to show, yet it may already count as one bribe.
                adventureUIManager.TryToBribeFriend(attemptedNewFriend);
                UpdateBribeCost();
            }
        }
        else
        {
            continueButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// System to kick out the character when the player doesnt want to try to bribe them
    /// </summary>
    private IEnumerator KickOutInvitedCharacter()
    {
        // attemptedNewFriend must still be in myParty; if it is not, IndexOf gives -1 and indexing
        // the card list throws.
        int chosenCharacterInt = myParty.IndexOf(attemptedNewFriend);

        while (invitedCharacters[chosenCharacterInt].transform.localScale.x > 0.1f)
        {
            invitedCharacters[chosenCharacterInt].transform.localScale = new Vector3(invitedCharacters[chosenCharacterInt].transform.localScale.x - decreaseSizeSpeed,
                invitedCharacters[chosenCharacterInt].transform.localScale.y - decreaseSizeSpeed, 1);
            yield return new WaitForFixedUpdate();
        }

        invitedCharacters[chosenCharacterInt].gameObject.SetActive(false);
        continueButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Update the ui elements that scale with the bribe costs
    /// </summary>
    private void UpdateBribeCost()
    {
        bribeCostText.text = adventureUIManager.BribeFriendCost().ToString();
    }
    #endregion

    /// <summary>
    /// Check if the player has a friend, display the friend if they do
    /// Invoke Post Adventure action events
    /// Turn off the panel
    /// </summary>
    public void ContinueOnAdventure()
    {
        // Shows the friend before EndFriendStage runs, while the manager still holds the friend
        // chosen on this panel.
        UIManager.Instance.DisplayFriend(adventureUIManager.GetFriend());

        if (ContinueAdventureTip != null) { ContinueAdventureTip.Invoke(); }
        adventureUIManager.EndFriendStage();
        gameObject.SetActive(false);
    }
}
