/*
 * Runs an adventure's spinner phase. Init resets the panel and starts FillSpinner. FillSpinner
 * fills the spinner first to party strength over quest difficulty, then to that ratio scaled by
 * the morale success percentage. Before each stage it reveals an arrow, and at the end it shows
 * the roll button. SpinTheSpinner recomputes the same chance and turns the manager's final quest
 * result into a land-in-success flag. It passes both to SpinSpinner.Spin.
 */
using Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpinnerPanel : MonoBehaviour
{
    [SerializeField]
    SpinSpinner mySpinner;
    AdventureUIManager myMan;

    [SerializeField]
    GameObject powerLevelArrow;

    [SerializeField]
    GameObject moraleArrow;

    [SerializeField]
    GameObject finalRollButton;

    public void Init(AdventureUIManager incMan)
    {
        finalRollButton.gameObject.SetActive(false);
        myMan = incMan;
        gameObject.SetActive(true);
        mySpinner.gameObject.SetActive(true);

        powerLevelArrow.gameObject.SetActive(false);
        moraleArrow.gameObject.SetActive(false);
        StartCoroutine(FillSpinner(myMan));
    }

    IEnumerator FillSpinner(AdventureUIManager manager)
    {
        

        float questDifficulty = manager.getData.curQuest.difficulty;

        // For example, strength 30 against difficulty 20 gives 1.5. That fills the main layer and
        // half of the first sub-layer.
        float partyToQuestRatio = (manager.getData.getPartyStr / questDifficulty) ;

        // Init the spinner elements
        mySpinner.InitSpinner();

        yield return new WaitForSeconds(.3f);

        powerLevelArrow.gameObject.SetActive(true);

        yield return new WaitForSeconds(.2f);

        // Spin fill to where it should be (Power level for us)
        yield return mySpinner.FillSpinnerMultiple(partyToQuestRatio);
        
        yield return new WaitForSeconds(.5f);

        moraleArrow.gameObject.SetActive(true);

        // Morale also (when changing this section, adjust speed in SpinnerMulitple function in spinpanel)
        // Modify success chance (with morale) effect both visual arrow for a sec
        float adjustedSuccessChance = partyToQuestRatio * manager.getData.ModifySuccessChance * .01f;

        yield return mySpinner.FillSpinnerMultiple(adjustedSuccessChance);

        // Spin the spinner
        finalRollButton.gameObject.SetActive(true);


        if (adjustedSuccessChance == 0 || adjustedSuccessChance == 1 || adjustedSuccessChance == 2 || adjustedSuccessChance == 3)
        {
            CustomDebugger.Instance.DebugBehavior("Rolling with a success chance of " + adjustedSuccessChance);
        }
    }

    public void SpinTheSpinner()
    {

        finalRollButton.gameObject.SetActive(false);
        AdventureData myData = myMan.getData;
        Quest myQuest = myData.curQuest;
        float myDifficulty = myQuest.difficulty;


        float myPowerLevel = myData.getPartyStr;

        // This must stay the same formula as adjustedSuccessChance in FillSpinner, so the dial
        // lands in the arc the fill just showed.
        float successPer = (myPowerLevel / myDifficulty) * myMan.getData.ModifySuccessChance * .01f;


        // Below a chance of 1, the dial lands in the success arc unless the result is failure.
        // From 1 to 2 it does so only on bonusSuccess. At 2 or more it does so only on
        // extremeSuccess. The two branches below override the failure check.
        bool successfulStart = true;

        if (myMan.GetFinalQuestResult() == QuestResult.failure)
        {
            successfulStart = false;
        }
        // If we have more strength needed to try and complete the quest
        if (successPer >= 1.0f)
        {
            if (successPer < 2.0f)
            {
                if (myMan.GetFinalQuestResult() == QuestResult.bonusSuccess)
                {
                    successfulStart = true;
                }
                else
                {
                    successfulStart = false;
                }
            }

            if (successPer >= 2.0f)
            {
                if (myMan.GetFinalQuestResult() == QuestResult.extremeSuccess)
                {
                    successfulStart = true;
                }
                else
                {
                    successfulStart = false;
                }
            }
        }

        mySpinner.Spin(successPer, successfulStart, myMan._adventurePanel);
    }

}
