using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AdventurePanel : UIPanel
{
    public AdventureUIManager adventureUIManager;
    public delegate void VoidButton();
    VoidButton EncounterPopUp;
    public VoidButton getEncounterEvent
    {
        get { return EncounterPopUp; }
        set { EncounterPopUp = value; }
    }

    VoidButton SpinnerPopUp;
    public VoidButton getSpinnerEvent
    {
        get { return SpinnerPopUp; }
        set { SpinnerPopUp = value; }
    }

    VoidButton HidePopUp;
    public VoidButton getHide
    {
        get { return HidePopUp; }
        set { HidePopUp = value; }
    }

    //UI Stuff
    [SerializeField]
    Button nextTweetButton;


    //tweet Card info
    [SerializeField]
    RectTransform tweetBackground; 

    //tweet card prefab
    [SerializeField]
    private GameObject TweetCard;

    [SerializeField]
    GameObject TweetPanel;

    [SerializeField]
    List<CharacterCard> myParty = new List<CharacterCard>();

    List<TweetCard> myTweetCards = new List<TweetCard>();

    //morale bar icon
    [SerializeField]
    Image myBar1;
    [SerializeField]
    Image myBar2;
    [SerializeField]
    Image myBar3;

    [SerializeField]
    SpinnerPanel mySpinnerPanel;
    [SerializeField]
    PowerLevelSlider mySlider;

    //text displayed in the top right of UI
    [SerializeField]
    TextMeshProUGUI moraleText;
    string moralePreText = "Morale: ";


    //speed things for tweet background
    float tweetBackgroundBaseSpeed = 10;
    float tweetBackgroundSpeedScaling = 1.05f;
    Vector3 tweetBackgroundStartingPos = Vector3.zero;
    float tweetBackingOvershoot = 100;
    int setBarValue = 1;

    //overalay stuff
    [SerializeField]
    EncounterOverlay myOverlay;

    //quest card stuff
    [SerializeField]
    QuestCard myQuestCard;
    Quest selectedQuest;

    //party members
    List<Character> myCharacters = new List<Character>();

    //quest rewards
    [SerializeField]
    QuestResultPanel QuestSuccess;
    [SerializeField]
    QuestResultPanel QuestBonusSuccess;
    [SerializeField]
    QuestResultPanel QuestExtremeSuccess;
    [SerializeField]
    QuestResultPanel QuestFailure;
    [SerializeField]
    QuestResultPanel QuestBetrayal;
    [SerializeField]
    TextMeshProUGUI QuestSuccessText;
    [SerializeField]
    TextMeshProUGUI QuestFailureText;
    [SerializeField]
    TextMeshProUGUI QuestBetrayalText;

    //fork Panel
    [SerializeField]
    ForkPanel myForkPanel;

    //Reroll completely
    [SerializeField]
    Button rollAgainButton;

    //quest insurance refund display
    [SerializeField]
    Image questInsuranceBacking;
    [SerializeField]
    TextMeshProUGUI questInsuranceRefundText;


    private void Awake()
    {
        //assign the quest
        selectedQuest = adventureUIManager.GetSelectedQuest();
    }

    public override void ActivatePanel()
    {
        //establish the curated starting pos
        if(tweetBackgroundStartingPos == Vector3.zero)
        {
            tweetBackgroundStartingPos = tweetBackground.transform.localPosition;
            Debug.LogError("starting pos " + tweetBackgroundStartingPos);
        }

        //turn off these bonuses
        questInsuranceBacking.gameObject.SetActive(false);

        //turn this off
        rollAgainButton.gameObject.SetActive(false);

        myForkPanel.gameObject.SetActive(false);

        //make sure this is in the start pos
        tweetBackground.transform.localPosition = tweetBackgroundStartingPos;

        //turn off spinner
        mySpinnerPanel.gameObject.SetActive(false);

        //reset party total power level, cost
        partyPowerLevel = 0;
        partyCost = 0;

        //turn off result panels
        QuestSuccess.gameObject.SetActive(false);
        QuestBonusSuccess.gameObject.SetActive(false);
        QuestExtremeSuccess.gameObject.SetActive(false);
        QuestFailure.gameObject.SetActive(false);
        QuestBetrayal.gameObject.SetActive(false);

        //kill all old tweetcards
        for(int i = 0; i < myTweetCards.Count; i++)
        {
            //delete this
            Destroy(myTweetCards[i].gameObject);
        }

        //clear out list
        myTweetCards.Clear();

        // This puts the feed back at its anchor so the new quest's cards start from the top.
        TweetPanel.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

        //reset all cards 
        for(int i = 0; i < myParty.Count; i++)
        {
            myParty[i].ResetData();
        }

        //get the new party
        myCharacters = adventureUIManager.GetSelectedParty();


        //display the party
        for (int i = 0; i < myCharacters.Count; i++)
        {
            //check if this is the player friend
            if (GameManager.Instance.getPlayer.getFriend == myCharacters[i])
            {
                // The player's friend is shown with the player's friend tier, and its power comes
                // from getCharacterPowerFriend instead of the shared tier.
                myParty[i].DisplayCharacterTruth(myCharacters[i], GameManager.Instance.getPlayer.getFriendTier, true);
                
                partyPowerLevel += myCharacters[i].getCharacterPowerFriend;
            }
            else
            {
                myParty[i].DisplayCharacterTruth(myCharacters[i], adventureUIManager.getTier, false);
                partyPowerLevel += myCharacters[i].getCharacterPower(adventureUIManager.getTier);
            }
        }

        partyCost = adventureUIManager.getPartyCost;


        //display quest
        selectedQuest = adventureUIManager.GetSelectedQuest();

        TweetPanel.gameObject.SetActive(true);

        // The base activation runs only after the party, power and cost are recomputed and the
        // quest is fetched again.
        base.ActivatePanel();

        //update morale
        UpdateMorale();

        // The slider takes the quest difficulty before UpdatePartyTotalsDisplay sets its target as
        // a fraction of that difficulty.
        mySlider.Init(selectedQuest.difficulty);

        gameObject.SetActive(true);
        DisplaySelectedQuest(selectedQuest);
        UpdatePartyTotalsDisplay();

        // The next button stays hidden until UnravelScroll finishes its animation, which turns it
        // back on.
        nextTweetButton.gameObject.SetActive(false);

        StartCoroutine(UnravelScroll());
    }

    public TextMeshProUGUI partyCostDisplay;
    public TextMeshProUGUI partyPowerLevelDisplay;

    int partyCost = 0;
    int partyPowerLevel = 0;

    public void UpdatePartyTotalsDisplay()
    {
        partyCostDisplay.text = partyCost.ToString();
        partyPowerLevelDisplay.text = partyPowerLevel.ToString();

        // The difficulty is copied into a float so the division below is not integer division.
        // Power 45 against difficulty 60 gives 0.75, not 0. A difficulty of 0 gives infinity or
        // NaN.
        float difficulty = selectedQuest.difficulty;

        mySlider.SetTargetPosition(partyPowerLevel / difficulty);
    }


    public override void SwipeRight()
    {
        //are we showing the quest card
        if (myOverlay.gameObject.activeInHierarchy)
        {
            //do nothing
            return;
        }


        if (adventureUIManager.CanGetTweet)
        {
            //get the new tweet
            Tweet newTweet = adventureUIManager.GetTweet();

            DisplayTweet(newTweet);
        }
    }


    private void DisplaySelectedQuest(Quest selectedQuest)
    {
        myQuestCard.DisplayQuest(selectedQuest);
    }

    private void DisplayTweet(Tweet TweetToDisplay)
    {
        // A tweet with a sender and no target only flashes the sender's card.
        if (TweetToDisplay.getSender != null && TweetToDisplay.getTargetCharacter == null)
        {
            //get the slot
            int targetSlot = myCharacters.IndexOf(TweetToDisplay.getSender);
            myParty[targetSlot].TempPlayParticleEffet( ColorLibrary.GetColorLibrary.SentTweetColor);

        }

        if (TweetToDisplay.getTargetCharacter != null)
        {

            //get the slot
            int targetSlot = myCharacters.IndexOf(TweetToDisplay.getTargetCharacter);

            //get the slot
            int senderSlot = myCharacters.IndexOf(TweetToDisplay.getSender);

            myParty[senderSlot].TempPlayParticleEffet(ColorLibrary.GetColorLibrary.SentTweetColor);


            // A morale value of 0 shoots no missile, as the card type further down treats 0 as
            // neutral.
            if (TweetToDisplay.moraleValue > 0)
            {
                //shoot the missle
                StartCoroutine(shootMissle(myParty[senderSlot].transform as RectTransform, myParty[targetSlot].transform as RectTransform, true));

                myParty[targetSlot].TempPlayParticleEffet(ColorLibrary.GetColorLibrary.GoodInteractionColor);
            }
            else if (TweetToDisplay.moraleValue < 0)
            {
                //shoot the missle
                StartCoroutine(shootMissle(myParty[senderSlot].transform as RectTransform, myParty[targetSlot].transform as RectTransform, false));

                myParty[targetSlot].TempPlayParticleEffet(ColorLibrary.GetColorLibrary.BadInteractionColor);
            }
            
        }

        //check if this is a normal or special tweet
        if (TweetToDisplay.getResult == QuestResult.ongoing)
        {
            //make a new tweet and add it to the end
            GameObject newTweetCard = Instantiate(TweetCard, TweetPanel.transform);
            
            // The card starts at scale zero so scaleObject can grow it in. Position and rotation
            // are reset so the card sits flush in the panel's layout.
            newTweetCard.transform.localScale = Vector3.zero;
            newTweetCard.transform.localPosition = Vector3.zero;
            newTweetCard.transform.localRotation = Quaternion.identity;

            //scale it up
            StartCoroutine(scaleObject(newTweetCard));
            
            //give it the data
            if (TweetToDisplay.hasEncounter)
            {
                //tells the card to display itself as an encounter
                newTweetCard.GetComponent<TweetCard>().DisplayTweet(TweetToDisplay, TweetType.encounter);

                if (AudioManager.Instance != null)
                {
                    AudioManager.Instance.EncounterTweet();
                }



                //show the overlay
                myOverlay.Init(adventureUIManager.getCurrentEncounter(), adventureUIManager.getEncounterInteractions(), myCharacters, this);

                if (EncounterPopUp != null)
                {
                    EncounterPopUp();
                }
            }
            else if (TweetToDisplay.hasQuest)
            {
                //tells the card to diaply itself as an encounter
                newTweetCard.GetComponent<TweetCard>().DisplayTweet(TweetToDisplay, TweetType.encounter);
              
               

                //show the overlay
                myOverlay.Init(adventureUIManager.GetSelectedQuest(),adventureUIManager.getQuestInteractions(), myCharacters, this);
                
            }
            else if (TweetToDisplay.getFirstFork != null)
            {
                //hide the tweet
                newTweetCard.gameObject.SetActive(false);

                //show the fork panel and let the player decide what to do
                myForkPanel.Init(TweetToDisplay, this);
            }
            else if (TweetToDisplay.isInteractionTweet)
            {

                if (TweetToDisplay.moraleValue > 0)
                {
                    //check what type of interaction it is
                    if (TweetToDisplay.getInteraction != null)
                    {
                        //its a trait interaction
                        newTweetCard.GetComponent<TweetCard>().DisplayTweet(TweetToDisplay, TweetType.positiveTrait);
                    }
                    else
                    {
                        //its a pref
                        newTweetCard.GetComponent<TweetCard>().DisplayTweet(TweetToDisplay, TweetType.positivePref);
                    }


                    //play the sound
                    if (AudioManager.Instance != null)
                    {
                        AudioManager.Instance.PositiveInteraction();
                    }
                }
                else if (TweetToDisplay.moraleValue < 0)
                {
                    //check what type of interaction it is
                    if (TweetToDisplay.getInteraction != null)
                    {
                        //its a trait interaction
                        newTweetCard.GetComponent<TweetCard>().DisplayTweet(TweetToDisplay, TweetType.negativeTrait);
                    }
                    else
                    {
                        //its a pref
                        newTweetCard.GetComponent<TweetCard>().DisplayTweet(TweetToDisplay, TweetType.negativePref);
                    }

                    //play the sound
                    if (AudioManager.Instance != null)
                    {
                        AudioManager.Instance.NegativeInteraction();
                    }
                }
                else
                {
                    newTweetCard.GetComponent<TweetCard>().DisplayTweet(TweetToDisplay, TweetType.neutral);
                    //play the sound
                    if (AudioManager.Instance != null)
                    {
                        AudioManager.Instance.IncomingTweet();
                    }
                }

            }
            else if (TweetToDisplay.isTraitEncounterInteractionTweet)
            {
                //has a traitencinteracation
                if(HidePopUp != null)
                {
                    // The subscribed handler's exceptions are swallowed so a failing listener
                    // cannot stop the tweet from being shown.
                    try
                    {
                        HidePopUp();
                    }
                    catch { }
                }

                //display the appropriate thing and play a different sound for positive and negative
                if (TweetToDisplay.getTraitEncInteraction.getInteractionValue > 0)
                {
                    //is positive
                    newTweetCard.GetComponent<TweetCard>().DisplayTweet(TweetToDisplay, TweetType.positiveEncounter);

                    //play sound
                    if (AudioManager.Instance != null)
                    {
                        AudioManager.Instance.PositiveEncounterResult();
                    }
                }
                else if (TweetToDisplay.getTraitEncInteraction.getInteractionValue < 0)
                {
                    //is negative
                    newTweetCard.GetComponent<TweetCard>().DisplayTweet(TweetToDisplay, TweetType.negativeEncounter);

                    //play sound
                    if (AudioManager.Instance != null)
                    {
                        AudioManager.Instance.NegativeEncounterResult();
                    }
                }
                else
                {
                    //is just neutral
                    newTweetCard.GetComponent<TweetCard>().DisplayTweet(TweetToDisplay, TweetType.neutral);
                  
                    //play sound
                    if (AudioManager.Instance != null)
                    {
                        AudioManager.Instance.IncomingTweet();
                    }
                }
            }
            else
            {
                //neutral tweet
                newTweetCard.GetComponent<TweetCard>().DisplayTweet(TweetToDisplay, TweetType.neutral);

                //play the sound
                if (AudioManager.Instance != null)
                {
                    AudioManager.Instance.IncomingTweet();
                }
            }

            //add the new tweet card to the list
            myTweetCards.Add(newTweetCard.GetComponent<TweetCard>());

            // Morale is redrawn after every ongoing tweet, because interaction tweets change it.
            UpdateMorale();
        }
        else if (TweetToDisplay.getResult == QuestResult.success)
        {
            QuestSuccess.Play();
        }
        else if (TweetToDisplay.getResult == QuestResult.bonusSuccess)
        {
            QuestBonusSuccess.Play();
        }
        else if (TweetToDisplay.getResult == QuestResult.extremeSuccess)
        {
            QuestExtremeSuccess.Play();
        }
        else if (TweetToDisplay.getResult == QuestResult.failure)
        {
            QuestFailure.Play();

            QuestFailureText.text = TweetToDisplay.getDescription;
        }
        else if (TweetToDisplay.getResult == QuestResult.betrayal)
        {
            QuestBetrayal.Play();

            QuestBetrayalText.text = TweetToDisplay.getDescription;
        }
        else
        {
            Debug.LogError("Adventure Panel is catching an unknown quest result");
        }


    }

    IEnumerator shootMissle(RectTransform startPos, RectTransform endPos, bool positive)
    {
        //start by determining this
        Vector3 newStartpos = startPos.position;
        newStartpos -= (startPos.transform.right * 3);

        Vector3 newEndPos = endPos.position;
        // Both ends are shifted along the sender's right axis, so the missile's path stays
        // parallel to the line between the two card centres.
        newEndPos -= (startPos.transform.right * 3);

        //instatiate the missle prefab
        GameObject newMissle = Instantiate(ColorLibrary.GetColorLibrary.getMissle, Vector3.zero, Quaternion.identity, startPos);
        newMissle.transform.localEulerAngles = Vector3.zero;
        newMissle.transform.position = newStartpos;

        //change the color of the missle
        if (positive)
        {
            newMissle.gameObject.GetComponent<SpriteRenderer>().sprite = ColorLibrary.GetColorLibrary.getPositiveSprite;
        }
        else
        {
            newMissle.gameObject.GetComponent<SpriteRenderer>().sprite = ColorLibrary.GetColorLibrary.getNegativeSprite;
        }

        // The loop ends only when the position equals newEndPos exactly. Vector3.MoveTowards lands
        // on the target once it is within 0.2 units, so the loop does finish. Each step waits one
        // physics tick, so the travel time grows with distance.
        while (newMissle.transform.position != newEndPos)
        {
            //move it towards the target
            newMissle.transform.position = Vector3.MoveTowards(newMissle.transform.position, newEndPos, 0.2f);

            yield return new WaitForFixedUpdate();
        }

        // The missile stays on screen for one second after it arrives before it is removed.
        yield return new WaitForSeconds(1);
        //delete the missle
        Destroy(newMissle.gameObject);
    }

    public void SelectFork(Fork selectedFork)
    {
        adventureUIManager.RecieveFork(selectedFork);

        myForkPanel.gameObject.SetActive(false);

        //continue on
        SwipeRight();
    }

    public void FinishQuest()
    {
        // The decline sound plays on every call, even when no result panel is showing and the call
        // does nothing more.
        AudioManager.Instance.DeclineBetrayal();

        // The quest only finishes once a result panel is visible, so an early press has no effect.
        if (QuestSuccess.gameObject.activeInHierarchy || 
            QuestFailure.gameObject.activeInHierarchy ||
            QuestBetrayal.gameObject.activeInHierarchy ||
            QuestBonusSuccess.gameObject.activeInHierarchy ||
            QuestExtremeSuccess.gameObject.activeInHierarchy)
        {
            adventureUIManager.FinishQuest();
        }
    }

    /// <summary>
    /// This runs as a coroutine so the spinner opens only after RavelScroll has fully rewound the
    /// feed.
    /// </summary>
    public IEnumerator ActivateFinalRollButton()
    {
        nextTweetButton.gameObject.SetActive(false);

        //rewind the tweet scroll
        yield return RavelScroll();

        if (SpinnerPopUp != null)
        {
            try
            {
                SpinnerPopUp();
            }
            catch { }
        }

        //activate the panel
        mySpinnerPanel.gameObject.SetActive(true);
        mySpinnerPanel.Init(adventureUIManager);
    }

    public void ReRoll()
    {
        //reroll
        adventureUIManager.ReRollSuccess();

        //close rollagain button
        rollAgainButton.gameObject.SetActive(false);

        // All result panels are hidden before the spinner runs again, so the new result starts
        // with none of them showing.
        QuestSuccess.gameObject.SetActive(false);
        QuestBonusSuccess.gameObject.SetActive(false);
        QuestExtremeSuccess.gameObject.SetActive(false);
        QuestFailure.gameObject.SetActive(false);
        QuestBetrayal.gameObject.SetActive(false);
        questInsuranceBacking.gameObject.SetActive(false);

        //roll the spinner again
        mySpinnerPanel.Init(adventureUIManager);
    }

    public void DisplayQuestResults()
    {
        //see which quest result panel to display
        switch (adventureUIManager.GetFinalQuestResult())
        {
            case QuestResult.success:
                QuestSuccess.Play();

                //play sound
                AudioManager.Instance.QuestSuccess();
                break;
            case QuestResult.bonusSuccess:
                QuestBonusSuccess.Play();

                QuestBonusSuccess.SetBonusGold(adventureUIManager.GetBonusGold());

                //play sound
                AudioManager.Instance.QuestBonus();
                break;
            case QuestResult.extremeSuccess:
                QuestExtremeSuccess.Play();

                QuestExtremeSuccess.SetBonusGold(adventureUIManager.GetBonusGold());

                //play sound
                AudioManager.Instance.QuestEpic();
                break;
            case QuestResult.failure:
                QuestFailure.Play();

                //play sound
                AudioManager.Instance.QuestFailure();

                // The refund shown is the gold spent, the negated gold delta, and only when the mod
                // stats include quest insurance.
                if(adventureUIManager.getData.getModStats.getQuestInsurance)
                {
                    questInsuranceBacking.gameObject.SetActive(true);
                    questInsuranceRefundText.text = (-adventureUIManager.getData.getGoldDelta).ToString();
                }
                break;
            case QuestResult.betrayal:
                AudioManager.Instance.QuestBetrayal();
                QuestBetrayal.Play();
                QuestBetrayal.DisplayBetrayal(adventureUIManager.getData.getBetrayer);
                break;
            default:
                Debug.LogError("trying to get the quest results before they have been processed");
                break;
        }

        //check if this has a thing to re roll 
        if(adventureUIManager.getData.getModStats.getBonusSpin)
        {
            //activate the bonus roll again button
            rollAgainButton.gameObject.SetActive(true);
        }
    }

    private IEnumerator UnravelScroll()
    {
        // The speed grows by 5% on every fixed step and is never reset between the two loops. That
        // way the return trip keeps accelerating from the speed the overshoot reached.
        float curSpeed = tweetBackgroundBaseSpeed;

        //pull the scroll down a bit first
        while (tweetBackground.transform.localPosition.y < tweetBackingOvershoot)
        {
            //update the speed
            curSpeed *= tweetBackgroundSpeedScaling;

            yield return new WaitForFixedUpdate();
            //scroll it a bit
            tweetBackground.transform.localPosition = new Vector3(tweetBackground.transform.localPosition.x, tweetBackground.transform.localPosition.y + curSpeed, tweetBackground.transform.localPosition.z);
        }

        //then go back up to the og pos
        while (tweetBackground.transform.localPosition.y > 0)
        {
            curSpeed *= tweetBackgroundSpeedScaling;

            yield return new WaitForFixedUpdate();
            //scroll it a bit
            tweetBackground.transform.localPosition = new Vector3(tweetBackground.transform.localPosition.x, tweetBackground.transform.localPosition.y - curSpeed, tweetBackground.transform.localPosition.z);
        }

        //final adjustment
        tweetBackground.transform.localPosition = new Vector3(tweetBackground.transform.localPosition.x, 0, tweetBackground.transform.localPosition.z);

        nextTweetButton.gameObject.SetActive(true);
    }

    private IEnumerator RavelScroll()
    {
        // A negative base speed makes the multiply-by-1.05 step accelerate downward, back toward
        // the captured start y.
        float curSpeed = -tweetBackgroundBaseSpeed;


        Debug.Log(tweetBackground.localPosition.y + " " + tweetBackgroundStartingPos.y);
        while (tweetBackground.transform.localPosition.y > tweetBackgroundStartingPos.y)
        {
            //update the speed
            curSpeed *= tweetBackgroundSpeedScaling;

            yield return new WaitForFixedUpdate();
            //scroll it a bit
            tweetBackground.transform.localPosition = new Vector3(tweetBackground.transform.localPosition.x, tweetBackground.transform.localPosition.y + curSpeed, tweetBackground.transform.localPosition.z);
        }

        //final adjustment
        tweetBackground.transform.localPosition = tweetBackgroundStartingPos;
        // The tweet panel is hidden once it is rewound. ActivatePanel turns it back on.
        TweetPanel.gameObject.SetActive(false);
    }

    public void StartRevengeQuest()
    {
        //start a new quest
        AudioManager.Instance.AcceptBetrayal();



        // The revenge quest starts only once a result panel is visible. The accept sound plays
        // either way.
        if (QuestSuccess.gameObject.activeInHierarchy ||
            QuestFailure.gameObject.activeInHierarchy ||
            QuestBetrayal.gameObject.activeInHierarchy ||
            QuestBonusSuccess.gameObject.activeInHierarchy ||
            QuestExtremeSuccess.gameObject.activeInHierarchy)
        {
            adventureUIManager.StartRevengeQuest();
        }
    }

    #region moraleFunctions
    void UpdateMorale()
    {
        //get the fill value 0-1
        float fillAmount = adventureUIManager.GetCurrentMorale() * 0.005f;

        //check what value contains the 0-1

        if(fillAmount <= 0.5)
        {
            //update the bars
            myBar2.fillAmount = 0;
            myBar3.fillAmount = 0;

            //set the first bar to make it a % of 1/2 of it.
            myBar1.fillAmount = fillAmount;
        }
        // This check is separate from the one above. For any fill of 0.5 or less the block above
        // has already run, so bar1 holds the raw fraction and bars 2 and 3 are zero.
        if(fillAmount > 0.5)
        {
            //its either in the first bar or 2nd bar.
            //if it is set to 1/2 the first bar is full
            myBar1.fillAmount = 0.5f;

            //contains % of 0.5 - 1
            if(fillAmount <= 1)
            {
                myBar2.fillAmount = fillAmount - 0.5f;
                myBar3.fillAmount = 0;
            }
            else
            {
                //its full
                myBar2.fillAmount = 0.5f;
                // Above a fill of 1 the remainder goes into bar3. Morale 260 gives 1.3, so bar3
                // gets 0.3. Nothing here caps the value that reaches Image.fillAmount.
                myBar3.fillAmount = (fillAmount - 1);
            }

        }


        //update the number displayed
        moraleText.text = moralePreText + Mathf.FloorToInt(adventureUIManager.GetCurrentMorale()).ToString();

    }
    #endregion


    public void ReciveInteraction(TraitEncounterInteraction chosenInteraction)
    {
        adventureUIManager.SelectQuestInteraction(chosenInteraction);
    }

    public override void SwipeLeft()
    {
        return;
    }

    public override void DeactivatePanel()
    {
        base.DeactivatePanel();

        gameObject.SetActive(false);

        //make sure to reset the  UI
        tweetBackground.transform.localPosition = tweetBackgroundStartingPos;
    }


    /// <summary>
    /// The growth per step rises by 0.015 each fixed tick, so the steps add 0, 0.015, 0.03 and so
    /// on. Scale passes 1 after about 12 steps and is then snapped to exactly 1.
    /// </summary>
    IEnumerator scaleObject(GameObject objToScale)
    {
        float scalingrate = 0.015f;
        float curScalingRate = 0;


        while (objToScale.transform.localScale.x < 1)
        {
            //scale this up
            objToScale.transform.localScale = objToScale.transform.localScale + new Vector3(curScalingRate, curScalingRate, 0);

            yield return new WaitForFixedUpdate();

            curScalingRate += scalingrate;
        }

        //final adjustment
        objToScale.transform.localScale = Vector3.one;
    }







    public void ToggleUiStuff()
    {
        if (myQuestCard.gameObject.activeInHierarchy)
        {
            myQuestCard.gameObject.SetActive(false);
            for (int i = 0; i < myParty.Count; i++)
            {
                myParty[i].gameObject.SetActive(false);
            }
        }
        else
        {
            myQuestCard.gameObject.SetActive(true);
            // Only as many slots as the current party are shown again, so empty slots stay hidden.
            // Hiding, by contrast, covers every slot.
            for (int i = 0; i < myCharacters.Count; i++)
            {
                myParty[i].gameObject.SetActive(true);
            }
        }
    }
}
