/*
 * Animates a round spinner that shows a quest's odds and then lands on its outcome.
 * FillSpinnerMultiple spreads a value of up to 3 across a main fill and two stacked sub-fills, one
 * unit per image, while FillSpinner uses only the main fill. Spin turns the dial, slows it down,
 * and brings it to rest at a random angle, inside the success arc or outside it according to the
 * outcome already chosen. It then asks the AdventurePanel to show the results. Spin ignores calls
 * while spinning is set, and only InitSpinner clears that flag.
 */
using Common;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SpinSpinner : MonoBehaviour
{
    [SerializeField]
    Image mySpinnerFill;
    [SerializeField]
    Image mySpinnerSubFillOne;
    [SerializeField]
    Image mySpinnerSubFillTwo;

    [SerializeField]
    RectTransform SpinnerRotation;

    [SerializeField]
    float speed = .01f;
    [SerializeField]
    float spinnerSpeed = 1.0f;
    [SerializeField]
    float spinnerDecel = 0.01f;

    [SerializeField]
    float spinnerMinSpeed = 0.03f;
    [SerializeField]
    float startSpinTowardsFinalLocation = 5.0f;

    /// <summary>
    /// Current rotation in degrees per fixed update. StartSpin writes it, and FinishSpin and
    /// getCurrentSpinnerSpeedPercentile read it.
    /// </summary>
    float curSpeed;
    float threshholdSpeed = 80.0f;

    bool spinning = false;

    AdventurePanel myAdventurePanel;

    /// <summary>
    /// Degrees rotated since the last tick sound. ManageAudioTick plays a tick each time this
    /// passes threshholdSpeed (80).
    /// </summary>
    float curAudioStep = 0.0f;

    [SerializeField]
    SpinnerArrow myArrow;

    // Public functions
    public void Spin(float successChance, bool questSuccess, AdventurePanel myAp)
    {
        myAdventurePanel = myAp;

        if (!spinning)
        {
            spinning = true;
            StartCoroutine(StartSpin(successChance, questSuccess));
        }
    }

    void Update()
    {
    }

    public float getCurrentSpinnerSpeedPercentile
    {
        get
        {
            return curSpeed / spinnerSpeed;
        }
    }

    public void SpinWithMouse()
    {
    }

    public void ModifyFill(float fillDelta, UnityAction myAction = null)
    {
    }

    public void InitSpinner()
    {
        mySpinnerFill.fillAmount = 0;
        mySpinnerSubFillOne.fillAmount = 0;
        mySpinnerSubFillTwo.fillAmount = 0;

        spinning = false;
    }

    public IEnumerator FillSpinnerMultiple(float targetFill, UnityAction action = null)
    {
        // The target is rounded to hundredths and capped at three layers, so 1.234 becomes 1.23
        // and 3.5 becomes 3.
        targetFill = Mathf.Round(targetFill * 100) / 100;

        if (targetFill > 3.0f)
        {
            targetFill = 3.0f;
        }


        float curFill = mySpinnerFill.fillAmount + mySpinnerSubFillOne.fillAmount + mySpinnerSubFillTwo.fillAmount;

        float delta = targetFill - curFill;

        // Small gaps are raised to a minimum of ±0.05 so each step still moves visibly. With the
        // default speed of .01, a move from 1.0 to 1.02 steps 0.0005 per fixed update. An exact
        // zero gap becomes -0.05 and takes the downward branch, where the loop ends at once.
        if (Mathf.Abs(delta) < 0.05)
        {
            if (delta > 0) delta = 0.05f;
            else delta = -0.05f;
        }

        if (delta > 0)
        {
            AudioManager.Instance.FillSpinnerUp();
            // Each step is delta times speed, so any fill takes about 1/speed steps whatever the
            // distance. For example, 0 to 1.5 steps 0.015 over 100 updates. A step goes to the
            // layer the current total falls in. Because Image.fillAmount is clamped to 0–1, any
            // overshoot stops at the top of a layer and the next step moves on to the next one.
            while (curFill < targetFill)
            {
                yield return new WaitForFixedUpdate();

                if (curFill < 1.0f)
                {
                    mySpinnerFill.fillAmount += delta * speed;
                }

                else if (curFill < 2.0f)
                {
                    mySpinnerSubFillOne.fillAmount += delta * speed;
                }

                else
                {
                    mySpinnerSubFillTwo.fillAmount += delta * speed;
                }

                curFill = mySpinnerFill.fillAmount + mySpinnerSubFillOne.fillAmount + mySpinnerSubFillTwo.fillAmount;
            }
        }

        else
        {
            AudioManager.Instance.FillSpinnerDown();
            if (targetFill < 0)
            {
                targetFill = 0;
            }

            while (curFill > targetFill)
            {
                yield return new WaitForFixedUpdate();


                // Draining a lower layer first zeroes the layers above it, so a sub-fill left
                // slightly above 0 cannot keep the total above the target.
                if (curFill > 2.0f)
                {
                    mySpinnerSubFillTwo.fillAmount += delta * speed;
                }

                else if (curFill > 1.0f)
                {
                    mySpinnerSubFillTwo.fillAmount = 0;
                    mySpinnerSubFillOne.fillAmount += delta * speed;
                }

                else
                {
                    mySpinnerSubFillOne.fillAmount = 0;
                    mySpinnerSubFillTwo.fillAmount = 0;
                    mySpinnerFill.fillAmount += delta * speed;
                }

                curFill = mySpinnerFill.fillAmount + mySpinnerSubFillOne.fillAmount + mySpinnerSubFillTwo.fillAmount;

                // When draining to zero, the fill snaps to empty once the total drops under 0.1,
                // which ends the loop.
                if (curFill < .1f && targetFill == 0)
                {
                    mySpinnerSubFillOne.fillAmount = 0;
                    mySpinnerSubFillTwo.fillAmount = 0;
                    mySpinnerFill.fillAmount = 0;

                    curFill = 0;
                    
                }
            }

        }

    }

    public IEnumerator FillSpinner(float targetFill, UnityAction action = null)
    {
        targetFill = Mathf.Round(targetFill * 100) / 100;
        // The delta is taken before the target is clamped. From 0.2 toward 1.4, the step is 1.2 ×
        // speed, but the fill stops at 1.
        float delta = targetFill - mySpinnerFill.fillAmount;
        Debug.Log("delta " + delta);
        delta = Mathf.Round(delta * 100) / 100;

        if (targetFill > 1.0f)
        {
            targetFill = 1.0f;
        }
        if (targetFill < 0)
        {
            targetFill = 0;
        }

        if (delta > 0)
        {
            while (mySpinnerFill.fillAmount < targetFill)
            {
                mySpinnerFill.fillAmount += delta * speed;

                yield return new WaitForFixedUpdate();
            }
        }
        else
        {
            // A distance that rounds to no step at all leaves the fill where it is.
            while (delta < 0 && mySpinnerFill.fillAmount > targetFill)
            {
                mySpinnerFill.fillAmount += delta * speed;

                yield return new WaitForFixedUpdate();
            }
        }

        // The callback runs only after the fill has reached its target.
        if (action != null)
            action.Invoke();
    }

    // Private functions
    IEnumerator StartSpin(float successChanceRange, bool questSuccess)
    {
        // Start spinning and audio
        float startSpeed = spinnerSpeed;
        AudioManager.Instance.Spin();

        // Spin until we are caught near our finishing speed
        while (startSpeed > startSpinTowardsFinalLocation)
        {
            // Manage speed loss
            yield return new WaitForFixedUpdate();

            ManageAudioTick(curSpeed); 

            startSpeed -= spinnerDecel;
            curSpeed = startSpeed;

            SpinnerRotation.Rotate(0, 0, startSpeed);
        }

        yield return FinishSpin(successChanceRange, questSuccess);
    }

    IEnumerator FinishSpin(float successChanceRange, bool questSuccessful)
    {
        // The chance is folded back into one turn so it can become an arc. Values from 1 up to 2
        // lose 1, values from 2 up to 3 lose 2, 3 or more become .99, and values under 1 stay as
        // they are. For example, 1.4 becomes 0.4, an arc of 144 degrees.
        float adjustedSuccess = successChanceRange;


        if(successChanceRange >= 3)
        {
            adjustedSuccess = .99f;
        }
        else if(successChanceRange >= 1 && successChanceRange < 2)
        {
            adjustedSuccess--;
        }
        else if(successChanceRange >= 2)
        {
            adjustedSuccess -= 2;
        }

        float maxDegree = adjustedSuccess * 360;
        float startingSpeed = curSpeed;

        float targetPos = 0;

        // A success lands somewhere in [0, maxDegree). A failure lands somewhere in [maxDegree,
        // 360).
        if (questSuccessful)
        {
            targetPos = UnityEngine.Random.Range(0, maxDegree);
        }
        else
        {
            targetPos = UnityEngine.Random.Range(maxDegree, 360.0f);
        }

        // The dial first keeps turning at constant speed until its angle wraps to 5 degrees or
        // less. The slow approach below then always starts near 0 and climbs toward the target.
        while (SpinnerRotation.localEulerAngles.z > 5)
        {

            yield return new WaitForFixedUpdate();

            ManageAudioTick(curSpeed); 

            SpinnerRotation.Rotate(0, 0, curSpeed);
        }
        
        while (SpinnerRotation.transform.localEulerAngles.z < targetPos)
        {
            yield return new WaitForFixedUpdate();

            ManageAudioTick(curSpeed); 

            SpinnerRotation.Rotate(0, 0, curSpeed);

            // Speed shrinks with the share of the target still ahead. Halfway to the target, the
            // speed is half the starting speed. The spinnerMinSpeed floor keeps the dial moving
            // until it reaches the target.
            float slowDown = Mathf.Abs(1 - SpinnerRotation.transform.localEulerAngles.z / targetPos);
            curSpeed = startingSpeed * slowDown;

            if (curSpeed < spinnerMinSpeed)
            {
                curSpeed = spinnerMinSpeed;
            }
        }


        yield return new WaitForSeconds(1.0f);

        myAdventurePanel.DisplayQuestResults();
    }

    private void ManageAudioTick(float curSpeed)
    {
        if (curAudioStep < threshholdSpeed)
        {
            curAudioStep += curSpeed;
        }
        else
        {
            curAudioStep -= threshholdSpeed;
            AudioManager.Instance.Spin();
        }

    }
}
