using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// This panel let players accept or reject quests
/// Can only be activiated on a day phase with no mercenary, monsterm path quests, or events
/// </summary>
public class QuestPanel : UIPanel
{
    //Serialized variables
    #region Serialized Variables
    [SerializeField] private QuestPanel panel;
    [SerializeField] private QuestCard myQuestCard;
    [SerializeField] private Image bg;

    public TextMeshProUGUI numberRightSwipesDisplay;
    public Text numberLeftSwipesDisplay;
    [SerializeField] private GameObject swipePanel;
    [SerializeField] private GameObject storyQuestSwipe;

    [SerializeField] private GameObject DummyCardOne;
    [SerializeField] private GameObject DummyCardTwo;
    #endregion

    public AdventureUIManager adventureUIManager;

    //List of quest cards
    private List<Quest> myQuests = new List<Quest>();

    #region Inherited Functions

    /// <summary>
    /// inherited, init the deck of cards, enable the panel, show the card
    /// </summary>
    public override void ActivatePanel()
    {
        base.ActivatePanel();
        myQuests = adventureUIManager.getQuestDeck();

        panel.gameObject.SetActive(true);
        DummyCardOne.gameObject.SetActive(true);
        DummyCardTwo.gameObject.SetActive(true);
        // The deck must hold at least one quest, since the first card is read with no check.
        DisplayQuest(myQuests[0]);
        UpdateSwipeTotalsDisplay();

        if(GameManager.Instance.getPlayer.getFriend != null)
        {
            UIManager.Instance.DisplayFriend(GameManager.Instance.getPlayer.getFriend);
        }
    }

    public void UpdateSwipeTotalsDisplay()
    {
        // Shows the number of cards behind the top one; a deck of 3 shows 2.
        numberRightSwipesDisplay.text = (myQuests.Count - 1).ToString();
    }

    /// <summary>
    /// Display the quest in a card
    /// </summary>
    /// <param name="theQuest"></param>
    public void DisplayQuest(Quest theQuest)
    {
        myQuestCard.DisplayQuest(theQuest);
        if (theQuest.getQuestType == NodeType.PathFillerQuest)
        {
            swipePanel.gameObject.SetActive(true);
            storyQuestSwipe.gameObject.SetActive(false);
        }
        else
        {
            // A path quest hides the stacked dummy cards and shows the story swipe control in
            // place of the normal swipe panel.
            DummyCardOne.gameObject.SetActive(false);
            DummyCardTwo.gameObject.SetActive(false);
            
            storyQuestSwipe.gameObject.SetActive(true);
            swipePanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// accpet the quest
    /// </summary>
    public override void SwipeRight()
    {
        base.SwipeRight();
        // The count is refreshed before SetQuest, so it reflects the deck as it stands when the
        // quest is accepted.
        UpdateSwipeTotalsDisplay();
        adventureUIManager.SetQuest(myQuests[0]);
        CustomDebugger.Instance.DebugBehavior("Remaining quests " + (myQuests.Count - 1));

        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.AcceptQuest();
        }
    }

    /// <summary>
    /// Reject the given quest
    /// </summary>
    public override void SwipeLeft()
    {
        base.SwipeLeft();
        // The last card cannot be rejected, so the deck never becomes empty.
        if (myQuests.Count > 1)
        {
            // Dummy cards vanish as the deck shrinks: the first goes when 3 cards drop to 2, the
            // second when 2 drop to 1.
            if (myQuests.Count == 3)
            {
                DummyCardOne.SetActive(false);
            }
            else if (myQuests.Count == 2)
            {
                DummyCardTwo.SetActive(false);
            }
            myQuests.RemoveAt(0);
            DisplayQuest(myQuests[0]);
            UpdateSwipeTotalsDisplay();

            if (AudioManager.Instance != null)
            {
                AudioManager.Instance.RejectQuest();
            }
        }

        
    }

    public override void DeactivatePanel()
    {
        // Overrides the base version without calling it and also hides the friend card that
        // ActivatePanel showed.
        gameObject.SetActive(false);
        UIManager.Instance.ToggleFriendCard(false);
    }

    #endregion
}
