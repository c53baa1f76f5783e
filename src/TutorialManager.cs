/*
 * Runs a guided first adventure by showing a character with a speech bubble of tips. Start waits
 * until the adventure UI singleton exists, subscribes handlers to panel events, then starts a
 * watcher that polls the active panel each fixed step. The handlers and the watcher share
 * activeEvent as the current step and compare it by reference with the serialized tip assets, so
 * each one moves the tutorial on only from the step it expects. Display is the one path that shows
 * a tip, and PostContinueTip ends the tutorial by saving completion and unhooking the panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour
{

    #region fields
    [SerializeField]
    Image myCharacter;
    [SerializeField]
    Image speechBox;
    [SerializeField]
    TextMeshProUGUI myTipTextBox;

    [SerializeField]
    TutorialEvent chooseQuest;

    [SerializeField]
    TutorialEvent swipeOnCharacter;
    [SerializeField]
    TutorialEvent swipeRemainingCharacters;
    [SerializeField]
    TutorialEvent swipeUpOnCharacters;
    [SerializeField]
    TutorialEvent finishSwiping;

    [SerializeField]
    TutorialEvent addToParty;
    [SerializeField]
    TutorialEvent removeFromParty;
    [SerializeField]
    TutorialEvent confirmParty;
    [SerializeField]
    TutorialEvent checkLiars;

    [SerializeField]
    TutorialEvent startQuest;
    [SerializeField]
    TutorialEvent getNextTweetButton;
    [SerializeField]
    TutorialEvent chooseEncounterInteractionButton;
    [SerializeField]
    TutorialEvent finalRollDetail;

    [SerializeField]
    TutorialEvent questSummaryTip;
    [SerializeField]
    TutorialEvent inviteFriend;
    [SerializeField]
    TutorialEvent upgradeTavern;
    [SerializeField]
    TutorialEvent continueAdventure;

    /// <summary>
    /// Current tutorial step, null until the first tip. Some steps set it without calling Display,
    /// so an overlay shows instead of the bubble.
    /// </summary>
    TutorialEvent activeEvent;
    AdventureUIManager myAdventureUI;
    ActionToWatch curAction;

    [SerializeField]
    OverlayBubbles characterCardOverlay;
    [SerializeField]
    OverlayBubbles likeCharactersOverlay;

    /// <summary>
    /// Amount added to the pop-in speed each fixed step, so the bubble speeds up as it grows rather
    /// than scaling at an even rate.
    /// </summary>
    float speechBubbleSpeed = .02f;
    /// <summary>
    /// Holds the running pop-in coroutine so the next Display can stop it.
    /// </summary>
    IEnumerator ieRef;
    #endregion


    IEnumerator Start()
    {
        myCharacter.gameObject.SetActive(false);
        // Polls each fixed step until the UI singleton exists. The handlers read myAdventureUI, so
        // this wait must finish before AddDels runs.
        while (myAdventureUI == null)
        {
            yield return new WaitForFixedUpdate();
            if (AdventureUIManager.Instance != null)
            {
                myAdventureUI = AdventureUIManager.Instance;
            }
        }
        yield return new WaitForFixedUpdate();
        AddDels();
        StartCoroutine(WatchAdventureUIPanels());
    }

    #region dels
    /// <summary>
    /// Each handler is added once here. A few remove themselves after their first use, and
    /// PostContinueTip clears them all.
    /// </summary>
    void AddDels()
    {
        AdventureUIManager.Instance._swipingPanel.getRightSwipe += new UIPanel.Swipe(CharacterPanelRightSwipeTip);
        AdventureUIManager.Instance._swipingPanel.getLeftSwipe += new UIPanel.Swipe(CharacterPanelLeftSwipeTip);

        AdventureUIManager.Instance._partyBuildingPanel.getRightSwipe += new UIPanel.Swipe(BuildingPanelInviteTip);
        AdventureUIManager.Instance._partyBuildingPanel.getLeftSwipe += new UIPanel.Swipe(BuildingPanelUnInviteTip);
        AdventureUIManager.Instance._partyBuildingPanel.getDisplayLiarButton += new PartyBuildingPanel.VoidButton(BuildingPanelCheckLiarsTip);
        AdventureUIManager.Instance._partyBuildingPanel.getStartAdventureButton += new PartyBuildingPanel.VoidButton(BuildingPanelStartAdventureTip);

        AdventureUIManager.Instance._adventurePanel.getEncounterEvent += new AdventurePanel.VoidButton(AdventureEncounterTip);
        AdventureUIManager.Instance._adventurePanel.getSpinnerEvent += new AdventurePanel.VoidButton(AdventureSpinnerTip);
        AdventureUIManager.Instance._adventurePanel.getHide += new AdventurePanel.VoidButton(Hide);

        AdventureUIManager.Instance._postAdventurePanel.getSummaryEvent += new PostAdventurePanel.PanelEvent(PostSummaryTip);
        AdventureUIManager.Instance._postAdventurePanel.getInviteFriendTip += new PostAdventurePanel.PanelEvent(PostInviteFriendTip);
        AdventureUIManager.Instance._postAdventurePanel.getContinueAdventureTip += new PostAdventurePanel.PanelEvent(PostContinueTip);
        AdventureUIManager.Instance._postAdventurePanel.getUpgradeTavernEvent += new PostAdventurePanel.PanelEvent(PostUpgradeTip);

    }
    #endregion

    IEnumerator WatchAdventureUIPanels()
    {
        while (gameObject.activeSelf)
        {
            yield return new WaitForFixedUpdate();
            #region A
            // Panels are checked in this order and only the first active one is handled, so if two
            // were active the earlier branch wins.
            if (AdventureUIManager.Instance._questPanel.gameObject.activeSelf)
            {
                // The guard stops the bubble from restarting its pop-in on every step while the
                // quest panel stays open.
                if(activeEvent != chooseQuest){Display(chooseQuest);}
            }

            #endregion

            #region B
            else if (AdventureUIManager.Instance._swipingPanel.gameObject.activeSelf)
            {
                // Going from the quest tip to swiping hides the bubble and hands over to the
                // character-card overlay. Setting activeEvent first keeps this branch from firing
                // again, and the swipe tip shows only when that overlay closes.
                if (activeEvent == chooseQuest)
                {
                    Hide();
                    yield return new WaitForFixedUpdate();
                    activeEvent = swipeOnCharacter;
                    characterCardOverlay.Init();
                    characterCardOverlay.close += new OverlayBubbles.ClosePanel(DisplayBasicSwipe);
                }
            }
            #endregion

            #region C
            else if (AdventureUIManager.Instance._partyBuildingPanel.gameObject.activeSelf)
            {
                // Reaching party building from any swiping step moves on. Once addToParty is
                // active this no longer matches, so it runs once.
                if ((activeEvent == finishSwiping || activeEvent == swipeOnCharacter || activeEvent == swipeRemainingCharacters || activeEvent == swipeUpOnCharacters))
                {
                    Hide();
                    yield return new WaitForFixedUpdate();
                    Display(addToParty);
                }
            }
            #endregion

            #region D
            else if (AdventureUIManager.Instance._adventurePanel.gameObject.activeSelf)
            {
                // startQuest comes from the start button or the uninvite step. The watcher turns
                // it into the next-tweet tip once the adventure panel is up.
                if(activeEvent == startQuest)
                {
                    Display(getNextTweetButton);
                }
            }
            #endregion

            #region E
            else if (AdventureUIManager.Instance._postAdventurePanel.gameObject.activeSelf)
            {
                // finalRollDetail comes from the spinner event. On the post-adventure panel it
                // gives way to the invite-friend tip.
                if (activeEvent == finalRollDetail)
                {
                    Display(inviteFriend);
                }
            }
            #endregion
        }
    }

    void Display(TutorialEvent incEvent)
    {
        myTipTextBox.text = incEvent.myText;
        // The bubble starts at zero size so PopInBubble can grow it. z goes back to 1 because Hide
        // sets it to zero.
        speechBox.transform.localScale = new Vector3(0, 0, 1);
        myCharacter.gameObject.SetActive(true);
        // Fractions times this object's rect size: a 1080 by 1920 rect with (0.5, 0.25) gives
        // (540, 480). A zero vector puts the character at its anchor.
        Vector2 posCalc = new Vector2(GetComponent<RectTransform>().rect.width * incEvent.positionPercentiles.x, GetComponent<RectTransform>().rect.height * incEvent.positionPercentiles.y);
        if(incEvent.positionPercentiles != Vector2.zero)
        {
            Debug.LogError(posCalc + " calc vec");
        }
        myCharacter.GetComponent<RectTransform>().anchoredPosition = posCalc;
        if (incEvent.myCharacaterImages.Count > 0)
        {
            // Random.Range with ints excludes its upper bound, so any listed sprite can be picked.
            // With an empty list, the previous sprite stays.
            myCharacter.sprite = incEvent.myCharacaterImages[Random.Range(0, incEvent.myCharacaterImages.Count)];
        }
        // Without a backing sprite, the bubble keeps its last one.
        if (incEvent.myBacking != null)
        {
            speechBox.sprite = incEvent.myBacking;
        }
        // A bubble still popping in for the last tip stops, so only one grows this one.
        if (ieRef != null)
        {
            StopCoroutine(ieRef);
        }
        ieRef = PopInBubble();
        StartCoroutine(ieRef);
        activeEvent = incEvent;
    }

    IEnumerator PopInBubble()
    {
        // Speed starts at 0 and grows by speechBubbleSpeed each step, so after k steps the scale
        // is 0.01·k·(k−1). That is 0.9 after 10 steps and 1.1 after 11, where the loop stops, so
        // the scale can end a little above 1.
        float speed = 0;
        while (speechBox.transform.localScale.x < 1)
        {
            speechBox.transform.localScale += new Vector3(speed, speed,0);
            speed += speechBubbleSpeed;
            yield return new WaitForFixedUpdate();
        }
    }

    void Hide()
    {
        // Only the bubble shrinks to nothing; the character image stays visible.
        speechBox.transform.localScale = Vector3.zero;
    }

    void DisplayBasicSwipe()
    {
        Display(swipeOnCharacter);
    }

    void CharacterPanelRightSwipeTip()
    {
        // The first right swipe switches to the like-characters overlay. Its close calls this
        // method again, and because activeEvent is now swipeUpOnCharacters, that second call shows
        // finishSwiping. Later right swipes at finishSwiping do nothing.
        if (activeEvent == swipeOnCharacter)
        {
            activeEvent = swipeUpOnCharacters;
            likeCharactersOverlay.Init();
            likeCharactersOverlay.close += new OverlayBubbles.ClosePanel(CharacterPanelRightSwipeTip);
        }
        else if (activeEvent == swipeUpOnCharacters)
        {
            Display(finishSwiping);
        }
    }

    void CharacterPanelLeftSwipeTip()
    {
        // Fires when the cards left are at most 5 minus those swiped on: 3 left with 2 swiped on
        // gives 3 <= 3. This is checked on every left swipe at any step, and the guard only stops
        // repeats of this same tip.
        if (myAdventureUI._swipingPanel.deckCount <= (5 - myAdventureUI._swipingPanel.swipedOnCharacters) && swipeRemainingCharacters != activeEvent)
        {
            Display(swipeRemainingCharacters);
        }
    }

    void BuildingPanelInviteTip()
    {
        // Right swipes go from addToParty to removeFromParty to confirmParty. Further swipes at
        // confirmParty change nothing.
        if (activeEvent == addToParty)
        {
            Display(removeFromParty);
        }
        else if(activeEvent == removeFromParty)
        {
            Display(confirmParty);
        }
    }

    void BuildingPanelUnInviteTip()
    {
        // Only a removal while the remove tip shows moves on.
        if (activeEvent != removeFromParty)
        {
            return;
        }
        try
        {
            // Removing a new delegate instance works because delegates compare by target and
            // method, so this handler runs at most once.
            myAdventureUI._partyBuildingPanel.getLeftSwipe -= new UIPanel.Swipe(BuildingPanelUnInviteTip);
        }
        catch
        {

        }
        Display(startQuest);
    }

    void BuildingPanelConfirmPartyTip()
    {

    }

    void BuildingPanelCheckLiarsTip()
    {
        // Shown on the first press only, because the handler then removes itself.
        Display(checkLiars);
        try
        {
            myAdventureUI._partyBuildingPanel.getDisplayLiarButton -= new PartyBuildingPanel.VoidButton(BuildingPanelCheckLiarsTip);
        }
        catch
        {

        }
    }

    void BuildingPanelStartAdventureTip()
    {
        // Every start press shows startQuest, which the watcher's adventure-panel branch then
        // replaces.
        Display(startQuest);
    }

    void AdventurePanelNextTweetTip()
    {

    }

    void AdventureEncounterTip()
    {
        Display(chooseEncounterInteractionButton);
        // Used once, like the liar tip.
        myAdventureUI._adventurePanel.getEncounterEvent -= new AdventurePanel.VoidButton(AdventureEncounterTip);
    }

    void AdventureSpinnerTip()
    {
        // Every spinner event shows this tip; the watcher then swaps it for inviteFriend on the
        // post-adventure panel.
        Display(finalRollDetail);
    }

    void PostSummaryTip()
    {
        Display(questSummaryTip);
    }

    void PostInviteFriendTip()
    {
        Display(inviteFriend);
    }

    void PostUpgradeTip()
    {
        Display(upgradeTavern);
    }

    void PostContinueTip()
    {
        // The panel watcher stops first, so no later panel replaces this last tip.
        StopAllCoroutines();
        // Display comes after StopAllCoroutines, so its pop-in is the only coroutine still
        // running.
        Display(continueAdventure);
        // The completion flag is saved before the handlers are cleared, so the tutorial counts as
        // finished even though the object is destroyed a few seconds later.
        GameManager.Instance.getSave.hasCompletedTutorial = true;
        LoadSaveUtility.Save(GameManager.Instance.getSave);
        Debug.LogError("Kill tutorial");
        // Assigning null drops every handler on these delegates, not only the ones this manager
        // added.
        AdventureUIManager.Instance._swipingPanel.getRightSwipe = null;
        AdventureUIManager.Instance._swipingPanel.getLeftSwipe = null;

        AdventureUIManager.Instance._partyBuildingPanel.getRightSwipe = null;
        AdventureUIManager.Instance._partyBuildingPanel.getLeftSwipe = null;
        AdventureUIManager.Instance._partyBuildingPanel.getConfirmPartyButton = null;
        AdventureUIManager.Instance._partyBuildingPanel.getDisplayLiarButton = null;
        AdventureUIManager.Instance._partyBuildingPanel.getStartAdventureButton = null;

        AdventureUIManager.Instance._adventurePanel.getEncounterEvent = null;
        AdventureUIManager.Instance._adventurePanel.getSpinnerEvent = null;
        AdventureUIManager.Instance._adventurePanel.getHide = null;

        AdventureUIManager.Instance._postAdventurePanel.getSummaryEvent = null;
        AdventureUIManager.Instance._postAdventurePanel.getInviteFriendTip = null;
        AdventureUIManager.Instance._postAdventurePanel.getContinueAdventureTip = null;
        AdventureUIManager.Instance._postAdventurePanel.getUpgradeTavernEvent = null;

        // The last tip stays up a few seconds to be read before the tutorial goes.
        Destroy(gameObject, 5f);
    }

    private delegate void ActionToWatch();
}
