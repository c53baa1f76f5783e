/*
 * Spins a die around a random axis at a speed that decays each frame, and tells the adventure
 * panel to show quest results once the speed drops to the break point.
 */
using UnityEngine;

public class RollDie : MonoBehaviour
{
    public float speed = 55f;
    public float myDeceleration = 2f;
    public float speedBreakPoint = 50f;
    float maxSpeed = 999.0f;
    float curSpeed = 0.0f;

    Rigidbody myRb;

    Vector3 myRollVec = Vector3.zero;
    bool rollOver = false;

    public void Init()
    {
        rollOver = false;
        gameObject.SetActive(true);
    }

    private void Update()
    {
        if (curSpeed > speedBreakPoint && !rollOver)
        {
            transform.Rotate(myRollVec * curSpeed * Time.deltaTime);
            // Decay grows with speed: at 55 the die loses 7.5 per second, so one default roll
            // falls under 50 in well under a second.
            curSpeed -= (myDeceleration + (curSpeed * 0.1f)) * Time.deltaTime;
        }
        else if(!rollOver)
        {
            rollOver = true;
            AdventureUIManager.Instance._adventurePanel.DisplayQuestResults();
        }
    }

    public void SpinDie()
    {
        Debug.LogError("spin");
        myRollVec = new Vector3(Random.Range(-2f, 2f), Random.Range(-2f, 2f), Random.Range(-2f, 2f));
        // Repeated spins stack speed, capped at maxSpeed.
        curSpeed += speed;

        if(curSpeed > maxSpeed)
        {
            curSpeed = maxSpeed;
        }
        
        // A new roll clears the flag from the last one; an inactive die is activated through Init.
        rollOver = false;
        if (!gameObject.activeInHierarchy)
        {
            Init();
        }
    }
}
