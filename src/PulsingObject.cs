using UnityEngine;

/*This is a little tidbit of a class where I just have a number for an upper and lower bound and then 
 * this will make the object being called on scale up and down in size to get people's attention automatically. 
 * 
 * it also has the check for the pop up on hover so we don't conflict when the player mouses over the button 
 */

public class PulsingObject : MonoBehaviour
{
    /// <summary>
    /// Grows the object to scaleUpValue and shrinks it to scaleDownValue over and over, by speed
    /// each physics tick.
    /// </summary>
    bool scalingUp = true;

    public PopUpOnHover PopUpObject;


    public float scaleUpValue  = 1.4f;
    public float scaleDownValue = 1f;
    public float speed = 0.01f;

    private void FixedUpdate()
    {
        // While hovered the pulse pauses and the hover scale applies; afterwards it resumes by
        // shrinking.
        if((PopUpObject != null) && PopUpObject.isObjectHovered)
        {
            scalingUp = false;
            return;
        }
        if(scalingUp)
        {
            
            // Bounds are checked before the step, so the scale can pass each bound by up to one
            // step.
            if(transform.localScale.x <= scaleUpValue)
            {
                transform.localScale = new Vector3(transform.localScale.x + speed, transform.localScale.y + speed, 1f);
            }
            else
            {
                scalingUp = false;
            }
        }
        else
        {
            if (transform.localScale.x >= scaleDownValue)
            {
                transform.localScale = new Vector3(transform.localScale.x - speed, transform.localScale.y - speed, 1f);
            }
            else
            {
                scalingUp = true;
            }
        }
    }
}
