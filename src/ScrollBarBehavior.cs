/*
 * Resets the scrollbar to 0 whenever it is enabled, then nudges its value each physics step with a
 * speed that keeps growing while no mouse button is held and the wheel is still.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Class to control the behavior of a scrollbar
/// </summary>
public class ScrollBarBehavior : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField] private Scrollbar myScrollBar;

    public float speed = 0.001f;
    private float curSpeed;
    public bool isSelected;

    #region Inherited Functions

    public void OnPointerDown(PointerEventData eventData)
    {

    }

    public void OnPointerUp(PointerEventData eventData)
    {

    }

    private void OnEnable()
    {
        myScrollBar.value = 0;
    }

    private void Update()
    {
        if(Input.GetMouseButton(0) || Input.GetMouseButton(1))
        {
            isSelected = true;
        }
        else
        {
            isSelected = false;
        }
    }

    private void FixedUpdate()
    {
        // Holding a mouse button or turning the wheel sets the speed back to zero, so drift
        // restarts slowly.
        if (isSelected || Input.GetAxis("Mouse ScrollWheel") != 0)
        {
            curSpeed = 0;
        }
        else if (myScrollBar.value != 0)
        {
            // With the default speed of 0.001, successive steps add 0, 0.001, 0.002 and so on.
            myScrollBar.value += curSpeed;
            curSpeed += speed;
        }
        else
        {
            curSpeed = 0;
        }
    }
    #endregion
}
