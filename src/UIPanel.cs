/*
 * Base class for swipeable panels. It holds optional callbacks for right swipe, left swipe and
 * activation, set through read-write properties, and each matching virtual method invokes its
 * callback only when one is assigned. A subclass that overrides these methods must call the base
 * version for the assigned callbacks to run. SwipeDown, SwipeUp, Return and DeactivatePanel do
 * nothing by default.
 */
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public delegate void Swipe();
    private delegate void myAction();

    private Swipe swipeRight;

    private Swipe swipeLeft;

    private Swipe activatePanel;

    /// <summary>
    /// Gets or Sets the right swipe command.
    /// </summary>
    /// <value>The get right swipe.</value>
    public Swipe getRightSwipe
    {
        get
        {
            return this.swipeRight;
        }

        set
        {
            this.swipeRight = value;
        }
    }

    public Swipe getLeftSwipe
    {
        get
        {
            return this.swipeLeft;
        }

        set
        {
            this.swipeLeft = value;
        }
    }

    public Swipe getActivatePanel
    {
        get
        {
            return this.activatePanel;
        }

        set
        {
            this.activatePanel = value;
        }
    }


    public virtual void ActivatePanel()
    {
        // An unset callback is skipped rather than invoked, so a panel works with no handlers
        // assigned.
        if(this.activatePanel!=null)
        {
            this.activatePanel();
        }
    }

    public virtual void DeactivatePanel()
    {
    }

    public virtual void SwipeLeft()
    {
        if (this.swipeLeft != null)
        {
            this.swipeLeft();
        }
    }

    public virtual void SwipeRight()
    {
        if (this.swipeRight != null)
        {
            this.swipeRight();
        }

    }

    public virtual void SwipeDown()
    {
    }

    public virtual void SwipeUp()
    {
    }

    public virtual void Return()
    {
    }
}
