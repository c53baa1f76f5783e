/*
 * Shows the end-of-run totals and animates the reward counters down to zero as the player collects
 * them. DisplayGameOverScreen fills the texts, clears three collection flags and starts a
 * coroutine that polls those flags every fixed update. CollectXp and CollectGems each start a
 * drain coroutine that sets its flag when its counter reaches zero. CollectTrophy sets the third
 * flag directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// End-of-run reward screen. The return-to-menu button stays hidden until the experience, gems and
/// trophy have all been collected.
/// </summary>
public class EndOfPath : MonoBehaviour
{
    [SerializeField]
    GameObject endOfPathPanel;
    [SerializeField]
    TextMeshProUGUI endGold;
    [SerializeField]
    TextMeshProUGUI expValue;
    [SerializeField]
    TextMeshProUGUI highScoreGold;
    [SerializeField]
    TextMeshProUGUI endGems;

    [SerializeField]
    TextMeshProUGUI trophyTitle;
    [SerializeField]
    TextMeshProUGUI finalStoryText;
    [SerializeField]
    Image trophyImage;

    [SerializeField]
    GameObject returnToMainMenu;


    bool collectedXp = false;
    bool collectedTrophy = false;
    bool collectedGems = false;

    int localXp = 0;
    int localGems = 0;


    /// <summary>
    /// The experience step is 1% of the starting value per fixed update. Gems fall by one every 0.1
    /// seconds, so 30 gems take about 3 seconds.
    /// </summary>
    float xpDrainSpeed = .01f;
    float gemDrainSpeed = .1f;


    public void Init()
    {
        endOfPathPanel.gameObject.SetActive(false);
    }
    public void DisplayGameOverScreen(int gold, int gems, int expToGain, int oldHighScore, Trophy incTrophy = null)
    {
        returnToMainMenu.SetActive(false);
        //Prevent them from getting to main menu until they collect reward
        collectedGems = false;
        collectedXp = false;
        collectedTrophy = false;

        expValue.text = expToGain.ToString();
        endGold.text = gold.ToString();
        highScoreGold.text = oldHighScore.ToString();
        endGems.text = gems.ToString();


        // The drain counter starts from the experience value, and the drain updates the experience
        // text.
        localXp = expToGain;
        localGems = gems;

        // Reads the story text of the path currently held by GameManager.
        finalStoryText.text = GameManager.Instance.getCurPath.getCurPathStory;

        if (incTrophy != null)
        {
            trophyTitle.text = incTrophy.getName;
            trophyImage.sprite = incTrophy.getImage;
            trophyImage.gameObject.SetActive(true);
        }
        else
        {
            trophyImage.gameObject.SetActive(false);
            // With no trophy, that step counts as already collected, so only experience and gems
            // block the return button.
            collectedTrophy = true;
        }

        endOfPathPanel.gameObject.SetActive(true);

        IEnumerator co = WaitForCollection();
        StartCoroutine(co);
    }

    IEnumerator WaitForCollection()
    {
        while(!collectedGems || !collectedXp || !collectedTrophy)
        {
            yield return new WaitForFixedUpdate();
        }
        returnToMainMenu.SetActive(true);
    }

    /// <summary>
    /// Each call starts another drain on the same counter, so repeated calls speed it up. A value
    /// of zero skips the loop and marks experience collected at once.
    /// </summary>
    public void CollectXp()
    {
        IEnumerator co = drainXp();
        StartCoroutine(co);
    }

    public void CollectGems()
    {
        IEnumerator co = drainGems();
        StartCoroutine(co);
    }

    public void CollectTrophy()
    {
        collectedTrophy = true;
        PlayerPrefs.SetInt("Trophy", 1);
    }


    IEnumerator drainXp()
    {
        // The step is fixed from the starting value and is at least 1. For example, 250 experience
        // drains 2 per step in 125 steps. 50 gives floor(0.5) = 0, which is raised to 1, so it
        // takes 50 steps.
        int reduceBy = Mathf.Max(1, Mathf.FloorToInt(localXp * xpDrainSpeed));

        while(localXp > 0)
        {
            yield return new WaitForFixedUpdate();
            localXp -= reduceBy;
            expValue.text = localXp.ToString();
        }
        // A step can overshoot below zero, as 255 does by going from 1 to -1, so the text is reset
        // to 0 once the loop ends.
        expValue.text = "0";

        collectedXp = true;

    }

    IEnumerator drainGems()
    {
        while (localGems > 0)
        {
            yield return new WaitForSeconds(gemDrainSpeed);
            localGems--;
            endGems.text = localGems.ToString();
        }
        endGems.text = "0";

        collectedGems = true;
    }
}
