/*
 * Runs a particle effect on the quest board only while no adventure or modal window is up,
 * restarting it afterwards and ramping its emission rate up gradually.
 */
using UnityEngine;

public class GlowingQuestBoard : MonoBehaviour
{
    private float curEmission;
    public float emissionIncrease;

    public float questBoardStartDelay = 1f;
    public float maxIncrease = 5f;
    private AdventureUIManager myAdventureUI;

    [SerializeField]
    ParticleSystem myParticleSystem;

    ParticleSystem.EmissionModule myEmissionnModule;
    private void Start()
    {
        myAdventureUI = AdventureUIManager.Instance;
        myEmissionnModule = myParticleSystem.emission;
    }

    void Update()
    {
        if (myAdventureUI.isAdventuring || ModalWindowManager.GetManager.isDisplayingModalWindow)
        {
            if (myParticleSystem.isPlaying)
            {
                curEmission = 0;
                myParticleSystem.Stop();
            }
        }
        else if (!myParticleSystem.isPlaying)
        {

            myParticleSystem.Play();
        }
        else if (curEmission < maxIncrease)
        {
            // The rate grows by emissionIncrease per second, and the cap is checked before the
            // add, so it can end one frame's step above maxIncrease, e.g. 4.9 plus a 0.2 step
            // gives 5.1.
            curEmission += emissionIncrease * Time.deltaTime;

            myEmissionnModule.rateOverTime = curEmission; 
        }

    }
} 
