using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SwipingPanel : UIPanel
{
    /// <summary>
    /// Adventure UI Manager
    /// </summary>
    public AdventureUIManager adventureUIManager;

    /// <summary>
    /// The quest ingormation for swiping on.
    /// </summary>
    private Quest selectedQuest;

    /// <summary>
    /// The quest card for the swipe quest.
    /// </summary>
    [SerializeField]
    private QuestCard myQuestCard;

    /// <summary>
    /// The potential character
    /// </summary>
    [SerializeField]
    private CharacterCard SwipingOnCharacter;

    /// <summary>
    /// The card containing the companion player was swiped on during the conversation.
    /// </summary>
    [SerializeField]
    private CharacterCard friendCharacterCard;

    /// <summary>
    /// The buy swipes card.
    /// </summary>
    [SerializeField]
    private GameObject BuySwipesCard;

    /// <summary>
    /// The out of bonus swipe card.
    /// </summary>
    [SerializeField]
    private GameObject outOfBonusSwipeCard;

    /// <summary>
    /// The dummy background friend card. 
    /// </summary>
    [SerializeField]
    private RectTransform DummyBackgroundFriendCard;

    /// <summary>
    /// The party build button.
    /// </summary>
    [SerializeField]
    private UnityEngine.UI.Text PartyBuildButton;

    /// <summary>
    /// The super like text.
    /// </summary>
    [SerializeField]
    private TextMeshProUGUI superLikeText;

    /// <summary>
    /// The bonus swipes text.
    /// </summary>
    [SerializeField]
    private TextMeshProUGUI bonusSwipesText;

    public TextMeshProUGUI numberRightSwipesDisplay;

    /// <summary>
    /// List of characters that we can swipe on.
    /// </summary>
    private List<Character> myCharacterDeck = new List<Character>();

    /// <summary>
    /// The number right swipes.
    /// </summary>
    private int numberRightSwipes;

    /// <summary>
    /// The number left swipes.
    /// </summary>
    private int numberLeftSwipes;

    /// <summary>
    /// The number of times player has bought extra swipes.
    /// </summary>
    private int bonusSwipesBought;

    /// <summary>
    /// New party.
    /// </summary>
    private List<Character> newParty = new List<Character>();

    /// <summary>
    /// the characters the player has swiped on.
    /// </summary>
    [SerializeField]
    private List<CharacterCard> InvitedCharacters = new List<CharacterCard>();

    /// <summary>
    /// The max bonus swipes player.
    /// </summary>
    private int maxBonusSwipes = 2;

    /// <summary>
    /// Indicates text to be displayed on button if all available swipes have been filled.
    /// </summary>
    public string FullParty;

    /// <summary>
    /// Indicates text to be displayed on button if all characters have been swiped on and 
    /// there are no more characters to swipe on.
    /// </summary>
    public string OutOfAdventurers;

    /// <summary>
    /// The swiping modifier to display invite cards.
    /// </summary>
    private int swipingMod;

    /// <summary>
    /// Gets the number of characters in deck.
    /// </summary>
    /// <value>The number of characters left to swipe on</value>
    public int deckCount
    {
        get
        {
            return this.myCharacterDeck.Count;
        }
    }

    /// <summary>
    /// This counts invite cards whose GameObject is active, whether or not a character is shown on
    /// them.
    /// </summary>
    public int swipedOnCharacters
    {
        get
        {
            int value = 0;
            for (int i = 0; i < this.InvitedCharacters.Count; i++)
            {
                if (this.InvitedCharacters[i].gameObject.activeSelf)
                {
                    value++;
                }
            }
            return value;
        }
    }

    private void Awake()
    {
        this.adventureUIManager = this.GetComponentInParent<AdventureUIManager>();
        this.selectedQuest = this.adventureUIManager.GetSelectedQuest();
    }

    /// <summary>
    /// Activat the panel.
    /// </summary>
    public override void ActivatePanel()
    {
        this.outOfBonusSwipeCard.gameObject.SetActive(false);
        this.bonusSwipesBought = 0;
        this.BuySwipesCard.gameObject.SetActive(false);
        UIManager.Instance.ToggleFriendCard(false);
        this.DummyBackgroundFriendCard.gameObject.SetActive(true);

        // Ensures the Button to advance to next screen is turned off. 
        this.PartyBuildButton.transform.parent.gameObject.SetActive(false);
        this.SwipingOnCharacter.gameObject.SetActive(true);

        // Clear party to be built
        this.newParty.Clear();

        for (int i = 0; i < this.InvitedCharacters.Count; i++)
        {
            this.InvitedCharacters[i].ResetData();
        }

        // Get modifier for displaying invite cards.
        this.swipingMod = this.adventureUIManager.getData.getModStats.getCharacterSwipeMod;

        // Clean up swiping on character card
        this.SwipingOnCharacter.ResetData();
        this.friendCharacterCard.ResetData();


        // get quest
        this.selectedQuest = this.adventureUIManager.GetSelectedQuest();

        // Base panel activation
        base.ActivatePanel();
        // This runs after the base activation, so any activate-panel callback fires while the
        // object may still be inactive.
        this.gameObject.SetActive(true);

        // Get Character Deck
        this.myCharacterDeck = this.adventureUIManager.getCharacterDeck();

        // display Human Friend info
        if (this.adventureUIManager.GetFriend() != null)
        {
            this.friendCharacterCard.DisplayCharacterTruth(this.adventureUIManager.GetFriend(), GameManager.Instance.getPlayer.getFriendTier, true);
        }

        // update swipes
        this.UpdateSwipeTotalsDisplay();

        // display character
        this.DisplayPotentialCharacter(this.myCharacterDeck[0]);

        // update super like cost
        this.UpdateSuperLikeCost();

        // Display quest
        this.DisplaySelectedQuest(this.selectedQuest);

        // Display or turn off invite cards beased on swipe modifiers.
        if (this.swipingMod < 0)
        {
            // A negative swipe modifier hides only the last invite card, whatever its size; a
            // modifier of -2 still leaves all but one card visible.
            this.InvitedCharacters[this.InvitedCharacters.Count - 1].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// update swipe totals displays
    /// </summary>
    public void UpdateSwipeTotalsDisplay()
    {
        // This shows the number of characters left in the deck, not the right-swipe counter.
        this.numberRightSwipesDisplay.text = this.myCharacterDeck.Count.ToString();
    }

    /// <summary>
    /// Updates the super like cost.
    /// </summary>
    public int UpdateSuperLikeCost()
    {
        // Cost is tier × 40 × super-like upgrades, floored. For example, tier 2 with 3 upgrades
        // gives 2 × 40 × 3 = 240. With zero upgrades the cost is 0.
        int superLikeCost = Mathf.FloorToInt(this.adventureUIManager.getData.getTier * 10 * 10 * 0.4f * GameManager.Instance.getTavern.getSuperLikeUpgrades);

        this.superLikeText.text = superLikeCost.ToString();
        return superLikeCost;
    }

    /// <summary>
    /// Swipes the right.
    /// </summary>
    public override void SwipeRight()
    {
        base.SwipeRight();

        // buy more swipes
        if (this.BuySwipesCard.activeInHierarchy)
        {
            this.BuyMoreSwipes();
            return;
        }

        // got out of bonus swipes
        if (this.outOfBonusSwipeCard.gameObject.activeInHierarchy)
        {
            this.LeavePanel();
            return;
        }

        // Party capacity is the invite card count plus the swipe modifier, so a negative modifier
        // lowers the cap and a positive one lets the party outgrow the card list.
        if (this.newParty.Count < (this.InvitedCharacters.Count + this.swipingMod) && this.myCharacterDeck.Count > 0)
        {
            // Add the character to the party
            this.numberRightSwipes--;
            // The front card is added and displayed before it is removed, since index 0 is the
            // card being shown.
            this.newParty.Add(this.myCharacterDeck[0]);
            this.DisplayInvitedCharacter(this.myCharacterDeck[0]);
            this.myCharacterDeck.RemoveAt(0);

            if (this.myCharacterDeck.Count > 0 && this.newParty.Count < (this.InvitedCharacters.Count + this.swipingMod))
            {
                this.DisplayPotentialCharacter(this.myCharacterDeck[0]);
                this.UpdateSuperLikeCost();
            }
            else
            {
                // This recursive call runs when the deck is empty or the party is full. It then
                // reaches either the buy-swipes prompt or LeavePanel, so this branch can leave the
                // panel before the display and sound updates below run.
                SwipeRight();
            }

            // Update swipe displays
            this.UpdateSwipeTotalsDisplay();

            // Play swiping sound
            if (AudioManager.Instance != null)
            {
                AudioManager.Instance.ConfirmLikeCharacter();
            }

        }
        else if(this.newParty.Count < (this.InvitedCharacters.Count + this.swipingMod))
        {
            // Prompt buy more swipes
            this.PromptBuyBonusSwipes();
        }
        else
        {
            this.LeavePanel();
        }
    }

    /// <summary>
    /// Swipes the left.
    /// </summary>
    public override void SwipeLeft()
    {
        base.SwipeLeft();

        // buy more swipes
        if(this.BuySwipesCard.activeInHierarchy)
        {
            this.LeavePanel();
            return;
        }

        // got out of bonus swipes
        if (this.outOfBonusSwipeCard.gameObject.activeInHierarchy)
        {
            this.LeavePanel();
            return;
        }

        // The last character is never shown as rejected. When the final card is swiped left, the
        // deck empties and the buy prompt appears instead.
        if (this.myCharacterDeck.Count > 1)
        {
            this.myCharacterDeck.RemoveAt(0);
            this.numberLeftSwipes--;
            if (this.myCharacterDeck.Count > 0)
            {
                this.DisplayPotentialCharacter(this.myCharacterDeck[0]);
            }

            // Turn off friend card if there is one last character to swipe on.
            if(this.myCharacterDeck.Count == 1)
            {
                this.DummyBackgroundFriendCard.gameObject.SetActive(false);
            }


            // Update swipe displays
            this.UpdateSwipeTotalsDisplay();

            // Play dislike stack sound
            if (AudioManager.Instance != null)
            {
                AudioManager.Instance.ConfirmDislikeCharacter();
            }

        }
        else
        {
            this.myCharacterDeck.RemoveAt(0);
            this.UpdateSwipeTotalsDisplay();
            this.PromptBuyBonusSwipes();
        }
    }

    /// <summary>
    /// Prompts the buy bonus swipes warning.
    /// </summary>
    private void PromptBuyBonusSwipes()
    {
        // With a maximum of 2 the prompt appears twice, for purchases 0 and 1, before the
        // out-of-swipes card shows.
        if (this.bonusSwipesBought < this.maxBonusSwipes)
        {
            this.SwipingOnCharacter.gameObject.SetActive(false);
            this.BuySwipesCard.gameObject.SetActive(true);
            // The "3" here is display text only; the number of characters actually added comes
            // from BonusCharacters.
            this.bonusSwipesText.text = "Buy " + 3 + " more swipes for " + this.adventureUIManager.GetBonusSwipeCost() + " gold?";
        }
        else
        {
            this.SwipingOnCharacter.gameObject.SetActive(false);
            this.outOfBonusSwipeCard.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Buys the more swipes.
    /// </summary>
    public void BuyMoreSwipes()
    {
        // This reads index 0 right after AddRange, so BonusCharacters must return at least one
        // character when the deck is empty.
        this.myCharacterDeck.AddRange(this.adventureUIManager.BonusCharacters());
        this.BuySwipesCard.gameObject.SetActive(false);
        this.DisplayPotentialCharacter(this.myCharacterDeck[0]);
        this.UpdateSwipeTotalsDisplay();
        this.SwipingOnCharacter.gameObject.SetActive(true);
        this.bonusSwipesBought++;
    }

    /// <summary>
    /// Leaves the panel.
    /// </summary>
    public void LeavePanel()
    {
        // send new party to ui manager
        CustomDebugger.Instance.DebugBehavior("Inviting " + this.newParty.Count + " characters to the party");

        // Update Achievement tracker
        if (AchievementChecker.Instance != null)
        {
            // The second argument is the number of characters left unswiped in the deck at exit.
            AchievementChecker.Instance.UpdateSwipes(this.newParty.Count, this.myCharacterDeck.Count);
        }


        this.adventureUIManager.inviteCharacters(this.newParty);
    }

    /// <summary>
    /// Swipes the up.
    /// </summary>
    public override void SwipeUp()
    {
        // The buy-swipes and out-of-swipes cards hold no character to super like.
        if (this.myCharacterDeck.Count == 0)
        {
            return;
        }

        // spend gold
        CustomDebugger.Instance.DebugBehavior("Super liked a character");
        // This charges the current cost and refreshes the label in one call. The charge happens
        // before the right swipe, so gold is spent even if SwipeRight then prompts for purchase or
        // leaves.
        this.adventureUIManager.SpendSuperLikeGold(this.UpdateSuperLikeCost());

        // super like in place for this character
        this.myCharacterDeck[0].superLiked = true;

        // play sound
        AudioManager.Instance.SuperLikeCharacter();

        // return to switping normal right.
        this.SwipeRight();
    }

    /// <summary>
    /// This picks the button label from the deck count: an empty deck means every adventurer was
    /// seen, otherwise the party filled up.
    /// </summary>
    private void ActivateFinalCard()
    {
        // Play Twitter Sound
        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.OutOfCharactersToInviteSound();
        }

        // Display the correct button text depending on if all swipes have been occupied or
        // if all available  characters have been swiped on.
        if(this.myCharacterDeck.Count == 0)
        {
            this.PartyBuildButton.text = this.OutOfAdventurers;
        }
        else
        {
            this.PartyBuildButton.text = this.FullParty;
        }

        this.DummyBackgroundFriendCard.gameObject.SetActive(false);
        this.SwipingOnCharacter.gameObject.SetActive(false);
        this.PartyBuildButton.transform.parent.gameObject.SetActive(true);
    }

    public override void DeactivatePanel()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Displaies the character on the deck.
    /// </summary>
    /// <param name="charToDispaly">Char to dispaly.</param>
    private void DisplayInvitedCharacter(Character charToDispaly)
    {
        CharacterCard charCardRef = null;
        // With a positive modifier the party can outgrow the card list; the loop stops at its end.
        for (int i = 0; i < this.InvitedCharacters.Count; i++)
        {
            // The first card not yet showing info is used, so cards fill in list order; ResetData
            // in ActivatePanel frees them all.
            if (!this.InvitedCharacters[i].isDisplayingInfo)
            {
                charCardRef = this.InvitedCharacters[i];
                break;
            }
        }

        if (charCardRef != null)
        {
            charCardRef.ResetData();
            charCardRef.DisplayCharacterLiar(charToDispaly, this.adventureUIManager.getTier);
        }
        else
        {
            Debug.LogError("Trying to display a character on a card but there is not enough invite cards");
        }
    }

    /// <summary>
    /// Displaies the character on the deck.
    /// </summary>
    /// <param name="charToDispaly">Char to dispaly.</param>
    private void DisplayPotentialCharacter(Character charToDispaly)
    {
        this.SwipingOnCharacter.ResetData();
        this.SwipingOnCharacter.DisplayCharacterLiar(charToDispaly, this.adventureUIManager.getTier);
    }

    /// <summary>
    /// Displaies the selected quest.
    /// </summary>
    /// <param name="selectedQuest">Selected quest.</param>
    private void DisplaySelectedQuest(Quest selectedQuest)
    {
        this.myQuestCard.DisplayQuest(selectedQuest);
    }
}
