/*
 * Builds a quest party from an optional friend card and a column of recruit cards. ActivatePanel
 * resets all totals and flags, shows each recruit's claimed stats, and starts ShowLiarsCatfish.
 * That coroutine flags non-matches, slides a catfish card over each lying match, then shows true
 * stats and the launch button. A cursor index is moved by up and down swipes, and right or left
 * swipes or clicks invite or remove the card under it, updating cost, power and the difficulty
 * slider. SelectParty locks navigation, and SendParty hands the chosen characters to the
 * AdventureUIManager.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PartyBuildingPanel : UIPanel
{
    /// <summary>
    /// Parameterless callbacks set from outside through the three properties. confirmParty runs at
    /// the start of SelectParty, DisplayLiars on each lying match, and StartAdventureButton once
    /// the reveal ends.
    /// </summary>
    public delegate void VoidButton();
    public AdventureUIManager adventureUIManager;
    [SerializeField]
    private List<CharacterCard> InvitedCharacters = new List<CharacterCard>();
    [SerializeField]
    private CharacterCard friendCard;
    /// <summary>
    /// Cursor position: -1 is the friend card, and 0 upward index into InvitedCharacters.
    /// </summary>
    private int myindex = -1;
    private List<Character> potentialParty = new List<Character>();
    private bool friendInvited = false;
    /// <summary>
    /// Cleared by SelectParty or SendParty to block further swipes and clicks; ActivatePanel sets
    /// it again.
    /// </summary>
    private bool canNavigate = true;
    /// <summary>
    /// One flag per recruit card, rebuilt in ActivatePanel, true while that card's character is
    /// invited; the friend's state is kept in friendInvited instead.
    /// </summary>
    private List<bool> selectedCharacters = new List<bool>();
    private VoidButton confirmParty;
    private VoidButton DisplayLiars;
    private VoidButton StartAdventureButton;
    public TextMeshProUGUI partyCostDisplay;
    public TextMeshProUGUI partyPowerLevelDisplay;
    private int partyCost;
    private int partyPowerLevel;
    private Character myFriend;
    public float catFishCardSpeed = 3;
    [SerializeField]
    private List<CatfishCard> catFishImages = new List<CatfishCard>();
    public float catFishWaitTime = 1;
    public float removeCharactersSpeed = 0.04f;
    [SerializeField]
    private Button ConfirmPartyButton;
    [SerializeField]
    private Button LaunchQuestButton;
    [SerializeField]
    private CharacterChatBubble myNoMatchBubble;
    /// <summary>
    /// ActivatePanel does not reset this, so the first blurb appears only at the first non-match in
    /// this panel's lifetime.
    /// </summary>
    private bool firstNoMatchShown;
    string[] blurbs = new string[] {"It's not you, it's me.", "You don't look anything like your profile.", "Yeah...I don't think it's going to work out.", "Whatever, I'm out.", "I need some space...lots of it.", "This isn't the quest I signed up for", "I'm not ready for that kind of commitment", "It's you", "Your princess is in another castle"};
    [SerializeField]
    private QuestCard myQuestCard;
    [SerializeField]
    private PowerLevelSlider mySlider;
    private Quest selectedQuest;

    public VoidButton getConfirmPartyButton { get { return confirmParty; } set { confirmParty = value; } }
    public VoidButton getDisplayLiarButton { get { return DisplayLiars; } set { DisplayLiars = value; } }
    public VoidButton getStartAdventureButton { get { return StartAdventureButton; } set { StartAdventureButton = value; } }

    private void Awake()
    {
        adventureUIManager = GetComponentInParent<AdventureUIManager>();
        selectedQuest = adventureUIManager.GetSelectedQuest();
    }

    public override void ActivatePanel()
    {
        myNoMatchBubble.gameObject.SetActive(false);
        friendInvited = false;
        myFriend = null;
        canNavigate = true;
        LaunchQuestButton.gameObject.SetActive(false);
        partyCostDisplay.text = " ";
        partyPowerLevelDisplay.text = " ";
        partyCost = 0;
        partyPowerLevel = 0;
        mySlider.SetTargetPosition(partyPowerLevel);
        friendCard.ResetData();
        selectedCharacters.Clear();

        myQuestCard.DisplayQuest(adventureUIManager.GetSelectedQuest());
        mySlider.Init(adventureUIManager.GetSelectedQuest().difficulty);

        // The quest is read again on every activation instead of relying on the value cached in
        // Awake.
        selectedQuest = adventureUIManager.GetSelectedQuest();
        // Catfish cards are hidden and parked at the origin until ShowLiarsCatfish places them.
        for (int i = 0; i < catFishImages.Count; i++)
        {
            catFishImages[i].transform.position = Vector3.zero;
            catFishImages[i].gameObject.SetActive(false);
            catFishImages[i].ResetCard();
        }
        gameObject.SetActive(true);
        for (int i = 0; i < InvitedCharacters.Count; i++)
        {
            InvitedCharacters[i].ResetData();
            selectedCharacters.Add(false);
            InvitedCharacters[i].transform.localScale = Vector3.one;
        }

        // With a friend, the cursor starts on the friend card. Without one, that card's Button is
        // disabled and the cursor starts on the first recruit.
        if (adventureUIManager.GetFriend() != null)
        {
            friendCard.GetComponent<Button>().enabled = true;
            friendCard.DisplayCharacterTruth(adventureUIManager.GetFriend(), GameManager.Instance.getPlayer.getFriendTier, true);
            myindex = -1;
            myFriend = adventureUIManager.GetFriend();
        }
        else
        {
            friendCard.ResetData();
            friendCard.GetComponent<Button>().enabled = false;
            myFriend = null;
            myindex = 0;
        }

        potentialParty = adventureUIManager.getCharactersWithResponses();
        // Recruit i is shown on card i with its claimed stats, so InvitedCharacters needs at least
        // as many cards as potentialParty has characters; any extra cards keep their reset data.
        for (int i = 0; i < potentialParty.Count; i++)
        {
            InvitedCharacters[i].DisplayCharacterLiar(potentialParty[i], adventureUIManager.getTier);
            InvitedCharacters[i].DisplayMatch(potentialParty[i].isMatch);
            if (InvitedCharacters[i].GetComponent<PopUpOnHover>() != null)
            InvitedCharacters[i].GetComponent<PopUpOnHover>().enabled = true;
        }

        StartCoroutine("ShowLiarsCatfish");
        SelectCard(myindex);
        friendCard.UnInviteCharacter();
    }

    public void UpdatePartyTotalsDisplay()
    {
        partyCostDisplay.text = partyCost.ToString();
        partyPowerLevelDisplay.text = partyPowerLevel.ToString();

        // Power is divided as a float by the quest difficulty. For example, power 30 against
        // difficulty 40 puts the slider at 0.75; a difficulty of 0 yields infinity or NaN.
        float curDif = adventureUIManager.getData.curQuest.difficulty;
        mySlider.SetTargetPosition(partyPowerLevel / curDif);
    }

    public void SelectParty()
    {
        // The callback runs even when the party turns out to be empty and the method returns
        // without locking navigation.
        if (confirmParty != null)
        {
            confirmParty();
        }
        int partySize = 0;
        if (friendInvited)
        {
            partySize++;
        }
        for (int i = 0; i < selectedCharacters.Count; i++)
        {
            if (selectedCharacters[i])
            {
                partySize++;
            }
        }
        if (partySize > 0)
        {
            canNavigate = false;
            // The friend card is deselected at -1, and a recruit card only when the cursor lies
            // inside the recruit list, since the cursor can rest on a later card.
            if (myindex == -1)
            {
                friendCard.DeSelectCard();
            }
            else if (myindex < potentialParty.Count)
            {
                InvitedCharacters[myindex].DeSelectCard();
            }
            ConfirmPartyButton.gameObject.SetActive(false);
        }
        else
        {
            return;
        }
    }

    private IEnumerator ShowLiarsCatfish()
    {
        for (int i = 0; i < potentialParty.Count; i++)
        {
            // A single bubble is shared, so each non-match re-parents it to its own card and only
            // the last non-match keeps it.
            if (!potentialParty[i].isMatch)
            {
                myNoMatchBubble.transform.parent = InvitedCharacters[i].transform;
                myNoMatchBubble.transform.localPosition = Vector3.zero;
                string curBlurb = string.Empty;
                if (!firstNoMatchShown)
                {
                    // The first non-match gets the first blurb; later ones draw at random from all
                    // blurbs, the first included.
                    curBlurb = blurbs[0];
                    firstNoMatchShown = true;
                }
                else
                {
                    curBlurb = blurbs[Random.Range(0, blurbs.Length)];
                }
                myNoMatchBubble.Init(curBlurb);
                myNoMatchBubble.gameObject.SetActive(true);
            }
            if (potentialParty[i].isCharacterLiar && potentialParty[i].isMatch)
            {
                // The empty catch swallows any exception from the callback, including the
                // NullReferenceException thrown when no callback is set.
                try
                {
                    DisplayLiars();
                }
                catch { }
                // Needs a catfish card for each recruit index. The card starts 44 units right of
                // its recruit card and moves catFishCardSpeed units per fixed step, so at speed 3
                // it covers the gap in 15 steps. MoveTowards lands exactly on the target, which
                // lets the equality check end the loop.
                catFishImages[i].transform.position = new Vector3(InvitedCharacters[i].transform.position.x + 44, InvitedCharacters[i].transform.position.y, InvitedCharacters[i].transform.position.z);
                catFishImages[i].DisplayLiarStats(potentialParty[i], adventureUIManager.getTier);
                catFishImages[i].gameObject.SetActive(true);
                while (catFishImages[i].transform.position != InvitedCharacters[i].transform.position)
                {
                    yield return new WaitForFixedUpdate();
                    catFishImages[i].transform.position = Vector3.MoveTowards(catFishImages[i].transform.position, InvitedCharacters[i].transform.position, catFishCardSpeed);
                }
                AudioManager.Instance.Catfished();
            }
        }
        // Once every reveal is done, each recruit card switches to its true stats.
        for (int i = 0; i < potentialParty.Count; i++)
        {
            InvitedCharacters[i].ResetData();
            InvitedCharacters[i].DisplayCharacterTruth(potentialParty[i], adventureUIManager.getTier, false);
        }

        bool allCatfishDisabled = false;
        // Waits one fixed step at a time until no catfish card has an active overlay. The flag is
        // assumed true each pass and cleared by the first active overlay found.
        while (!allCatfishDisabled)
        {
            allCatfishDisabled = true;
            yield return new WaitForFixedUpdate();
            for (int i = 0; i < catFishImages.Count; i++)
            {
                if (catFishImages[i].isOverlayActive)
                {
                    allCatfishDisabled = false;
                    break;
                }
            }
        }

        // Totals and the launch button appear only after the reveal has fully finished.
        UpdatePartyTotalsDisplay();
        LaunchQuestButton.gameObject.SetActive(true);
        // As with DisplayLiars, an exception from the callback, including a missing one, is
        // ignored.
        try
        {
            StartAdventureButton();
        } catch
        {

        }
    }

    public void SendParty()
    {
        int partySize = 0;
        if (friendInvited)
        {
            partySize++;
        }
        for (int i = 0; i < selectedCharacters.Count; i++)
        {
            if (selectedCharacters[i])
            {
                partySize++;
            }
        }
        // Counts the party the same way as SelectParty; an empty party returns without any effect.
        if (partySize > 0)
        {
            canNavigate = false;
            if (myindex < 0)
            {
                friendCard.DeSelectCard();
            }
            else
            {
                InvitedCharacters[myindex].DeSelectCard();
            }
            // The friend goes first, followed by the invited recruits in card order.
            List<Character> party = new List<Character>();
            if (friendInvited)
            {
                party.Add(myFriend);
            }
            for (int i = 0; i < selectedCharacters.Count; i++)
            {
                if (selectedCharacters[i])
                {
                    party.Add(potentialParty[i]);
                }
            }
            // superLiked is cleared on every recruit, invited or not.
            for (int i = 0; i < potentialParty.Count; i++)
            {
                potentialParty[i].superLiked = false;
            }
            adventureUIManager.SetParty(party);
            AudioManager.Instance.IncomingTweet();
        }
        else
        {
            return;
        }
    }

    private void DeselectCard(int curIndex)
    {
        if (curIndex < 0)
        {
            friendCard.DeSelectCard();
        }
        else
        {
            InvitedCharacters[curIndex].DeSelectCard();
        }
    }

    private void SelectCard(int newIndex)
    {
        if (newIndex < 0)
        {
            friendCard.SelectCard();
        }
        else
        {
            InvitedCharacters[newIndex].SelectCard();
        }
    }

    public override void SwipeRight()
    {
        if (canNavigate)
        {
            base.SwipeRight();

            if (AudioManager.Instance != null)
            {
                AudioManager.Instance.InviteCharacter();
            }

            // The friend adds power but no cost. A recruit is invited only when its index is
            // inside the recruit list, it is a match and it is not already invited. It then adds
            // its cost and its power rounded down, so 7.8 adds 7.
            if (myindex < 0 && !friendInvited)
            {
                friendCard.InviteCharacter();
                friendInvited = true;
                partyPowerLevel += myFriend.getCharacterPowerFriend;
                UpdatePartyTotalsDisplay();
            }
            else if(myindex >= 0 && myindex < potentialParty.Count && potentialParty[myindex].isMatch && !selectedCharacters[myindex])
            {
                InvitedCharacters[myindex].InviteCharacter();
                selectedCharacters[myindex] = true;
                partyCost += potentialParty[myindex].getCharacterCost(adventureUIManager.getTier);
                partyPowerLevel += Mathf.FloorToInt(potentialParty[myindex].getCharacterPower(adventureUIManager.getTier));
                UpdatePartyTotalsDisplay();
            }
        }
    }

    public override void SwipeLeft()
    {
        if (canNavigate)
        {
            base.SwipeLeft();

            if (AudioManager.Instance != null)
            {
                AudioManager.Instance.UnInviteCharacter();
            }

            // Removing the friend subtracts its friend power. A recruit must already be flagged as
            // invited, and its cost at the current tier is subtracted.
            if (myindex < 0 && friendInvited)
            {
                friendCard.UnInviteCharacter();
                friendInvited = false;
                partyPowerLevel -= myFriend.getCharacterPowerFriend;
                UpdatePartyTotalsDisplay();
            }
            else if(myindex >= 0 && selectedCharacters[myindex])
            {
                partyCost -= potentialParty[myindex].getCharacterCost(adventureUIManager.getTier);
                // Removal subtracts the true power, the amount added on invite.
                int charPowerLevel = Mathf.FloorToInt(potentialParty[myindex].getCharacterPower(adventureUIManager.getTier));
                if (charPowerLevel > 0)
                {
                    partyPowerLevel -= charPowerLevel;
                }
                else
                {
                    partyPowerLevel -= potentialParty[myindex].getCharacterPower(adventureUIManager.getTier);
                }
                UpdatePartyTotalsDisplay();
                InvitedCharacters[myindex].UnInviteCharacter();
                selectedCharacters[myindex] = false;
            }
        }
    }

    /// <summary>
    /// Moves the cursor to the clicked card, or leaves it unchanged for a card in neither place. It
    /// then toggles that card through SwipeLeft or SwipeRight, so clicks obey canNavigate and the
    /// same invite checks.
    /// </summary>
    public void ClickCharacterChard(CharacterCard cardClicked)
    {
        DeselectCard(myindex);
        if (cardClicked == friendCard)
        {
            myindex = -1;
        }
        else if (InvitedCharacters.Contains(cardClicked))
        {
            myindex = InvitedCharacters.IndexOf(cardClicked);
        }
        SelectCard(myindex);
        ToggleCard();
    }

    private void ToggleCard()
    {
        if (myindex < 0)
        {
            if (friendInvited)
            {
                SwipeLeft();
            }
            else
            {
                SwipeRight();
            }
        }
        else
        {
            if (selectedCharacters[myindex])
            {
                SwipeLeft();
            }
            else
            {
                SwipeRight();
            }
        }
    }

    public override void SwipeUp()
    {
        if (canNavigate)
        {
            // From the first recruit the cursor moves up to the friend card only when a friend
            // exists; at -1 it stays put.
            if (myindex == 0)
            {
                if (myFriend != null)
                {
                    DeselectCard(myindex);
                    myindex--;
                    SelectCard(myindex);
                }
            }
            else if (myindex > 0)
            {
                DeselectCard(myindex);
                myindex--;
                SelectCard(myindex);
            }
        }
    }

    public override void SwipeDown()
    {
        if (canNavigate)
        {
            // Moving down may reach cards beyond the recruit count, where invite does nothing.
            if (myindex < InvitedCharacters.Count - 1)
            {
                DeselectCard(myindex);
                myindex++;
                SelectCard(myindex);
            }
        }
    }
    public override void Return()
    {
        // Whichever button is visible decides the step: the confirm button leads to SelectParty,
        // the launch button to SendParty.
        if (ConfirmPartyButton.gameObject.activeInHierarchy)
        {
            SelectParty();
        }
        else if (LaunchQuestButton.gameObject.activeInHierarchy)
        {
            SendParty();
        }
        else
        {
            Debug.LogError("Tryin to hit confirm/send party but neither option is available");
        }
    }
    public override void DeactivatePanel()
    {
        base.DeactivatePanel();
        gameObject.SetActive(false);
    }
}
