using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Enlarges a card while the pointer is over it and restores it on exit, unless another component
/// still owns its scale.
/// </summary>
public class PopUpOnHover : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

    public float scaleAmount  = 1.2f;
    bool isHovered = false;

    public bool isObjectHovered { get { return isHovered; } }

    //this is a class to make the card pop up or down in size when we hover over or not hover over them

    public void OnEnable()
    {
        // Scale is reset on enable so a card hidden while enlarged does not come back enlarged.
        gameObject.transform.localScale = Vector3.one;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.HoverOverElements();
        }
        // Z stays at 1, so with the default 1.2 the card grows to 1.2 by 1.2 by 1.
        gameObject.transform.localScale = new Vector3(scaleAmount,scaleAmount,1f);
        isHovered = true;
    }
    public void OnPointerExit(PointerEventData eventData)
    {

        isHovered = false;

        // A selected swipe card keeps its enlarged scale after the pointer leaves.
        if (gameObject.GetComponent<SwipeCard>() != null)
        {
            if (!gameObject.GetComponent<SwipeCard>().cardSelected)
            {
                transform.localScale = Vector3.one;
            }
        }
        else if(gameObject.GetComponent<PulsingObject>() == null)
        {
            transform.localScale = Vector3.one;
        }
    }

    
}
