/*
 * Plays a reveal effect for a quest result: the image grows from zero while a warm-up particle
 * system runs, then a sound and a final burst play. It also fills a detail box with bonus gold or
 * a betrayer's name and class, and shows the betrayer's selfie.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DragonTavern.SaveData;

//This class is for the result bubble screen bubble effect and the sound effects when the answer is revealed
public class QuestResultPanel : MonoBehaviour
{
    [SerializeField]
    private Image myImage;

    //The use of the particle systems
    [SerializeField]
    private ParticleSystem preWarmSystem;
    [SerializeField]
    private ParticleSystem finalSystem;


    [SerializeField]
    AudioClip myClip;

    [SerializeField]
    private TextMeshProUGUI detailBox;

    [SerializeField]
    private Image betrayalImage;

    [SerializeField]
    private float speed = 0.01f;

    public void Play()
    {

        // The object is activated first because Unity cannot start a coroutine on an inactive
        // object; both systems are stopped and the scale is zeroed so each replay starts from
        // scratch.
        gameObject.SetActive(true);
        if (preWarmSystem != null)
        {
            preWarmSystem.Stop();
        }
        if (finalSystem != null)
        {
            finalSystem.Stop();
        }
        myImage.transform.localScale = Vector3.zero;
        StartCoroutine(DisplayOutcome());
    }

    public void SetBonusGold(int gold)
    {
        if (detailBox != null)
        {
            detailBox.text = gold.ToString() ;
        }
    }

    public void DisplayBetrayal(Character betrayingCharacter)
    {
        if (detailBox != null)
        {
            detailBox.text = betrayingCharacter.getName + " the " + betrayingCharacter.getClass.getIdentifier ;
        }

        if(betrayalImage != null)
        {
            betrayalImage.sprite = GameManager.Instance.getPool.getSelfieById(betrayingCharacter.getRace, betrayingCharacter.getTempImageIndex, betrayingCharacter.getGender);
        }
    }

    //plays a little graphic expand effect and lights up the boom
    IEnumerator DisplayOutcome()
    {
        
        float currentSpeed = 0f;

        if(preWarmSystem != null)
        {
            preWarmSystem.Play();
        }

        // The step grows by speed each fixed update, starting at 0, so with speed 0.01 the scale
        // runs 0, 0.01, 0.03 and so on, passing 1 on the 15th step at 1.05; speed must be positive
        // for the loop to end.
        while(myImage.transform.localScale.x < 1)
        {
            yield return new WaitForFixedUpdate();
            myImage.transform.localScale += new Vector3(currentSpeed, currentSpeed, currentSpeed);
            currentSpeed += speed;
        }

        if(myClip != null && AudioManager.Instance != null)
        {
            AudioManager.Instance.PlayExternalClip(myClip);
        }

        if (finalSystem != null)
        {
            if (preWarmSystem != null)
            {
                preWarmSystem.Stop();
            }
            finalSystem.Play();
        }
    }




}
