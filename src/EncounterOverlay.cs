/*
 * Runs the encounter dialogue overlay as a chain of chat-bubble coroutines. Either Init overload
 * (Encounter or Quest) hides every bubble and option button, pops in the introduction, and then
 * staggers in one option button per offered interaction. ReciveInput records the chosen
 * interaction, reports it to the AdventurePanel and locks the buttons. Each later bubble is
 * started from the previous bubble's completion callback, in the order player selection, encounter
 * response, character response, close button. ContinueAdventure hides the overlay and swipes the
 * AdventurePanel onward. Both Init overloads clear curEncounter and curQuest, so only the object
 * passed to the latest Init decides the response text.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class EncounterOverlay : MonoBehaviour
{
    private AdventurePanel adventurePanel;
    [SerializeField]
    private List<EncounterOption> myButtons = new List<EncounterOption>();
    [SerializeField]
    private List<CharacterPortrait> myPortraits = new List<CharacterPortrait>();
    [SerializeField]
    private TextMeshProUGUI introduceText;
    [SerializeField]
    private TextMeshProUGUI playerSelectionText;
    [SerializeField]
    private TextMeshProUGUI playerResponseText;
    [SerializeField]
    private TextMeshProUGUI encounterResponseText;
    [SerializeField]
    private Image introduceEncounter;
    [SerializeField]
    private Image playerSelection;
    [SerializeField]
    private Image playerResponse;
    [SerializeField]
    private Image encounterResponse;
    [SerializeField]
    private Button closeEncounterPanelButton;
    [SerializeField]
    private EncounterProfileCard myCard;
    private Encounter curEncounter;
    private Quest curQuest;
    private List<TraitEncounterInteraction> curInteractions = new List<TraitEncounterInteraction>();
    /// <summary>
    /// Amount added to the pop-in step size on every fixed step, so bubbles accelerate as they
    /// grow; displayChatBox shows the step count this gives.
    /// </summary>
    private float chatBoxPopInSpeed = .015f;
    /// <summary>
    /// Seconds between one option button appearing and the next.
    /// </summary>
    private float characterInteractionPopInDelay = .2f;
    [SerializeField]
    private float delayBeforePlayerResponse = .6f;
    [SerializeField]
    private float delayBeforeEncounterResponse = .6f;
    [SerializeField]
    private float delayBeforeLeavePanel = .2f;
    /// <summary>
    /// Set in ReciveInput and read by both response methods, so those methods must not run before
    /// an option has been chosen.
    /// </summary>
    private TraitEncounterInteraction newInt;

    public void Init(Encounter myEncounter, List<TraitEncounterInteraction> myInteractions, List<Character> myCharacters, AdventurePanel myAdventure)
    {
        curEncounter = null;
        curQuest = null;
        closeEncounterPanelButton.gameObject.SetActive(false);
        curEncounter = myEncounter;
        adventurePanel = myAdventure;
        curInteractions = myInteractions;
        // Buttons start hidden at zero scale with their Button component re-enabled, because
        // ReciveInput disables them once a choice is made.
        for (int i = 0; i < myButtons.Count; i++)
        {
            myButtons[i].gameObject.SetActive(false);
            myButtons[i].transform.localScale = Vector3.zero;
            myButtons[i].transform.GetComponent<Button>().enabled = true;
        }

        introduceEncounter.gameObject.SetActive(false);
        playerSelection.gameObject.SetActive(false);
        playerResponse.gameObject.SetActive(false);
        encounterResponse.gameObject.SetActive(false);

        myCard.Init(myEncounter.getBonusData);

        gameObject.SetActive(true);
        // The option buttons are not shown directly: their coroutine is handed to the intro bubble
        // as timedAction and only starts once the intro has fully popped in.
        IEnumerator dispInts = displayCharacterInteractions(myButtons, myInteractions, myCharacters);
        IEnumerator dispIntest = displayChatBox(introduceEncounter, introduceText, myEncounter.getName, null, dispInts);
        StartCoroutine(dispIntest);
    }

    public void Init(Quest myQuest, List<TraitEncounterInteraction> myInteractions, List<Character> myCharacters, AdventurePanel myAdventure)
    {
        curEncounter = null;
        curQuest = null;
        curQuest = myQuest;
        adventurePanel = myAdventure;
        curInteractions = myInteractions;
        closeEncounterPanelButton.gameObject.SetActive(false);
        for (int i = 0; i < myButtons.Count; i++)
        {
            myButtons[i].gameObject.SetActive(false);
            myButtons[i].GetComponent<Button>().enabled = true;
            myButtons[i].transform.localScale = Vector3.zero;
        }

        introduceEncounter.gameObject.SetActive(false);
        playerSelection.gameObject.SetActive(false);
        playerResponse.gameObject.SetActive(false);
        encounterResponse.gameObject.SetActive(false);

        myCard.Init(myQuest.getQuestObjective.getBonusData);

        gameObject.SetActive(true);
        IEnumerator dispInts = displayCharacterInteractions(myButtons, myInteractions, myCharacters);
        // The quest's objective text serves as the intro line, where the encounter overload uses
        // the encounter name.
        IEnumerator dispIntest = displayChatBox(introduceEncounter, introduceText, myQuest.objective, null, dispInts);
        StartCoroutine(dispIntest);
    }

    public void ReciveInput(TraitEncounterInteraction chosenInteraction, Character myCharacter)
    {
        // Every portrait is given the choosing character and that character's temp image index.
        for (int i = 0; i < myPortraits.Count; i++)
        {
            myPortraits[i].Init(myCharacter, myCharacter.getTempImageIndex);
        }

        // Disabling the Button components blocks a second choice while the response chain runs;
        // Init turns them back on.
        for (int i = 0; i < myButtons.Count; i++)
        {
            myButtons[i].transform.GetComponent<Button>().enabled = false;
        }

        adventurePanel.ReciveInteraction(chosenInteraction);

        newInt = chosenInteraction;

        // Passed as the completion callback, so the encounter response waits until the selection
        // bubble has fully popped in.
        UnityEngine.Events.UnityAction myAction = DisplayEncounterResponse;
        IEnumerator charSelect = displayChatBox(playerSelection, playerSelectionText, chosenInteraction.getInteractionDesc, myAction);
        StartCoroutine(charSelect);
    }

    public void DisplayCharacterResponse()
    {
        AudioManager.Instance.SwipeSoundSecondary();
        UnityEngine.Events.UnityAction myAction = DisplayCloseEncounterPanelButton;
        // The bubble tint follows the sign of the interaction value: positive gives the good
        // colour, negative the bad colour, and zero white.
        if (newInt.getInteractionValue > 0)
        {
            playerResponse.color = ColorLibrary.GetColorLibrary.GoodInteractionColor;
        }
        else if (newInt.getInteractionValue < 0)
        {
            playerResponse.color = ColorLibrary.GetColorLibrary.BadInteractionColor;
        }
        else
        {
            playerResponse.color = Color.white;
        }
        // Waits delayBeforePlayerResponse seconds before popping in, and brings up the close
        // button once it is fully shown.
        IEnumerator displayPlayerResponse = displayChatBox(playerResponse, playerResponseText, newInt.getResponseDesc, myAction, null, delayBeforePlayerResponse);
        StartCoroutine(displayPlayerResponse);
    }

    public void DisplayEncounterResponse()
    {
        AudioManager.Instance.SwipeSoundSecondary();
        string curString = string.Empty;
        // For an encounter, a positive value gives the defeated text and zero or negative gives
        // the failure text. A quest maps the raw value through its objective. With neither set,
        // the literal "ERROR" is shown.
        if (curEncounter != null)
        {
            if (newInt.getInteractionValue > 0)
            {
                curString = curEncounter.getEncoutnerDefeatedString;
            }
            else
            {
                curString = curEncounter.getEncounterFailureSring;
            }
        }
        else if (curQuest != null)
        {
            curString = curQuest.getQuestObjective.getInteractionResponse(newInt.getInteractionValue);
        }
        else
        {
            curString = "ERROR";
        }
        UnityEngine.Events.UnityAction myAction = DisplayCharacterResponse;
        IEnumerator encouterRes = displayChatBox(encounterResponse, encounterResponseText, curString, myAction);
        StartCoroutine(encouterRes);
    }

    public void DisplayEncounterBacking()
    {

    }

    public void DisplayCloseEncounterPanelButton()
    {
        closeEncounterPanelButton.transform.localScale = new Vector3(0, 0, 1);
        closeEncounterPanelButton.gameObject.SetActive(true);
        // The close button's own Image pops in like a bubble, with no text, after
        // delayBeforeLeavePanel seconds.
        IEnumerator disCloseButton = displayChatBox(closeEncounterPanelButton.image, null, null, null, null, delayBeforeLeavePanel);
        StartCoroutine(disCloseButton);
    }

    public void ContinueAdventure()
    {
        gameObject.SetActive(false);
        adventurePanel.SwipeRight();
    }

    /// <summary>
    /// Interaction i goes to button i together with character i, one every
    /// characterInteractionPopInDelay seconds, so myButtons and myCharacters need at least as many
    /// entries as myInteractions.
    /// </summary>
    private IEnumerator displayCharacterInteractions(List<EncounterOption> myOptions, List<TraitEncounterInteraction> myInteractions, List<Character> myCharacters)
    {
        for (int i = 0; i < myInteractions.Count; i++)
        {
            myButtons[i].Init(myInteractions[i], this, myCharacters[i]);
            yield return new WaitForSeconds(characterInteractionPopInDelay);
        }
    }

    /// <summary>
    /// Shared pop-in routine. After delay seconds it sets the text (only when both a box and a
    /// string are given) and grows the image from zero scale. It then calls myAction and starts
    /// timedAction, which is how callers chain one step after another.
    /// </summary>
    private IEnumerator displayChatBox(Image imageToDisplay, TextMeshProUGUI textBox = null, string fillerText = null, UnityEngine.Events.UnityAction myAction = null, IEnumerator timedAction = null, float delay = 0)
    {
        // The swipe sound plays at the start, before the delay elapses.
        AudioManager.Instance.SwipeSoundSecondary();
        yield return new WaitForSeconds(delay);

        if (textBox != null && fillerText != null)
        {
            textBox.text = fillerText;
        }
        imageToDisplay.transform.localScale = new Vector3(0, 0, 1);
        imageToDisplay.gameObject.SetActive(true);
        float curSpeed = 0;
        // Each fixed step adds the current step size and then grows that step by
        // chatBoxPopInSpeed, so after k steps the scale is 0.015 × k(k−1)/2. That is 0.99 after 12
        // steps and 1.17 after 13, so the loop runs 13 fixed steps and overshoots.
        while (imageToDisplay.transform.localScale.x < 1)
        {
            imageToDisplay.transform.localScale += new Vector3(curSpeed, curSpeed, 0);
            yield return new WaitForFixedUpdate();
            curSpeed += chatBoxPopInSpeed;
        }
        // Snaps the scale back to exactly 1, undoing the overshoot from the last step.
        imageToDisplay.transform.localScale = Vector3.one;

        if (myAction != null)
        {
            myAction();
        }
        if (timedAction != null)
        {
            StartCoroutine(timedAction);
        }
    }
}
