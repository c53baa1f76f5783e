/*
 * One selectable option inside an encounter overlay. Init stores the interaction, overlay and
 * character, shows the interaction text, plays a sound, and grows the option from zero scale
 * through a coroutine. SelectInteraction reports the stored interaction and character back to the
 * overlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class EncounterOption : MonoBehaviour
{
    public TextMeshProUGUI myTextBox;
    TraitEncounterInteraction myInteraction;
    EncounterOverlay overlay;

    Character myCharacter;

    /// <summary>
    /// Added to the growth step on every fixed update, so the growth speeds up over time instead of
    /// staying constant.
    /// </summary>
    float popInSpeed = .01f;
    public void Init(TraitEncounterInteraction newInteraction, EncounterOverlay myOverlay, Character newCharacter)
    {
        myCharacter = newCharacter;
        overlay = myOverlay;
        myInteraction = newInteraction;
        myTextBox.text = myInteraction.getInteractionDesc;

        gameObject.SetActive(true);
        // Starts at zero width and height so that the coroutine can pop the option in; z stays 1.
        gameObject.transform.localScale = new Vector3(0, 0, 1);
        AudioManager.Instance.SwipeSoundSecondary();
        IEnumerator coroutine = displayEncounterOverTime();
        StartCoroutine(coroutine);
    }

    public TraitEncounterInteraction getMyInt
    {
        get { return myInteraction; }
    }

    public void SelectInteraction()
    {
        // Sends back both the interaction and the character given to Init, so the overlay learns
        // who would act as well as what they would do.
        overlay.ReciveInput(myInteraction, myCharacter);
        AudioManager.Instance.BasicClickSecondary();
    }

    IEnumerator displayEncounterOverTime()
    {
        float curSpeed = 0;
        // The step starts at 0 and rises by 0.01 on each fixed update, so the scale goes 0, 0.01,
        // 0.03, 0.06 and so on; it passes 1 after 15 steps, at about 1.05, and is left there.
        while (transform.localScale.x < 1)
        {
            yield return new WaitForFixedUpdate();
            transform.localScale += new Vector3(curSpeed, curSpeed, 0);
            curSpeed += popInSpeed;
        }
    }
}
