using UnityEngine;
using TMPro;

//this is kind of a ahem interesting class that exists on the tavern main screen. I was told it looked like a cool visualization to have the rep marker slide 
//like a UI progress bar that moves when we gain reputation. This is technically better than the UI bar becuase it caps out at 80% for looks. 
//I'm not sure I need the quest level thing anymore, It technically is being used as the tier but I don't think it's necessary for the image to be here. 
// either way I didn't want to muck with the adventures and modals too much becuase that's fairly risky. 

public class PowerLevelSlider : MonoBehaviour
{
    private float curTarget = 0.0f;
    /// <summary>
    /// The target is scaled by this so a full bar stops short of the far end.
    /// </summary>
    private float barAdjustment = 0.79f;
    private float speed = 2;

    [SerializeField]
    private RectTransform myBar;

    [SerializeField]
    private RectTransform myTransform;

    [SerializeField]
    private TextMeshProUGUI PowerLevel;

    private void Start()
    {
    }

    /// <summary>
    /// The input is the fraction of progress towards the next tier; a target of 1 becomes 0.79.
    /// </summary>
    public void SetTargetPosition(float target)
    {
        //target is the percentage of how close the player is to a new tier of rep
        curTarget = target;
        curTarget *= barAdjustment; //multiply by 0.79 since the picture won't go all the way across

    }

    public void Init(int questLevel)
    {
        PowerLevel.text = questLevel.ToString();
    }

    /// <summary>
    /// Steps the marker a fixed amount each physics tick until it is within 2% of the target on
    /// either side.
    /// </summary>
    private void FixedUpdate()
    {
        float currentPosition = CurrentPosition();

        // Caps the target at 1, the full width of the bar.
        if(curTarget > 1)
        {
            curTarget = 1;
        }
        //if the marker is not close to where it needs to be, move it closer until it is
        if (currentPosition < (curTarget *.98) || currentPosition > (curTarget * 1.02))
        {
            //if the marker is off course to the right to many steps then move it back in the left direction
            if (currentPosition > curTarget)
            {

                myTransform.anchoredPosition = new Vector2(myTransform.anchoredPosition.x - speed, myTransform.anchoredPosition.y);
            }
            else //ehwise it is off to far to the left and you need to move it towards the right
            {

                myTransform.anchoredPosition = new Vector2(myTransform.anchoredPosition.x + speed, myTransform.anchoredPosition.y);
            }
            //requantize the numbers to whole integers
            myTransform.anchoredPosition = new Vector2(Mathf.FloorToInt(myTransform.anchoredPosition.x), myTransform.anchoredPosition.y);
        }

        //force it to 0 if it will never make it there perfectly since we are cutting off the little end bit. 
        if (curTarget == 0 && currentPosition < 0.02f)
        {
            myTransform.anchoredPosition = new Vector2(myBar.rect.width * -.5f, myTransform.anchoredPosition.y);
        }
    }

    /// <summary>
    /// Turns the anchored x into a fraction of the bar width, treating the bar centre as 0; at x 0
    /// on a bar 200 wide the result is 0.5.
    /// </summary>
    public float CurrentPosition()
    {
        //this is the math to figure out where we currently are and the distance that we have to travel
        float width = myBar.rect.width;
        float position = myTransform.anchoredPosition.x;

        return (position + width * 0.5f) / (width);
    }
}
