/*
 * Lets the player drag a card left, right or up and reports the choice to a UIPanel on release. A
 * pointer-down marks the card selected. While it is selected, Update moves and tilts the card by
 * the pointer's offset, scaled to the reference resolution and clamped horizontally. On release,
 * Update calls SwipeRight, SwipeLeft or SwipeUp if the card is past decisionBreakPoint, then puts
 * it back. Every frame, the backing colour and SwipeState follow the card's position, and
 * SwipeCardHelper reads that state.
 */
using UnityEngine;
using Common;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SwipeCard : MonoBehaviour, IPointerDownHandler
{

    public UIPanel myPanel;

    [SerializeField]
    bool swipeUp = false;

    public float clampXShift;

    public float xShiftAmount = 1;

    public float minimumValueToMove = 1;

    public float decisionBreakPoint;

    float clampYShift = 180;

    public float roatateAmount = .5f;

    float currentValue = 0;

    public float yShiftAmount = .5f;

    public RectTransform CardToSwipe;
    Vector2 startPos = Vector2.zero;

    public bool cardSelected = false;

    Vector3 startClickPos = Vector3.zero;

    public Image BackingToColor;

    float movementProgress = 0;

    public float timeForNewCard = .5f;

    public Color startingColor = Color.black;

    SwipeState myState = SwipeState.none;

    #region Getters
    public float getMovementProgress
    {
        get
        {
            return movementProgress;
        }
    }

    public SwipeState getState
    {
        get { return myState; }
    }
    #endregion Getters

    #region UnityCalls
    private void Start()
    {
        BackingToColor.color = startingColor;

        startPos = CardToSwipe.anchoredPosition;
    }

    #region TouchInput
    public void OnPointerDown(PointerEventData eventData)
    {
        cardSelected = true;

        startClickPos = Input.mousePosition;
    }
    #endregion TouchInput

    private void FixedUpdate()
    {
        // This uses the card's absolute x, not its offset from startPos. With clampXShift 120, an
        // x of -60 gives -0.5.
        movementProgress = (CardToSwipe.anchoredPosition.x) / clampXShift;
    }

    void Update()
    {
        #region InputChecks
        if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
        {
            cardSelected = false;

            transform.localScale = Vector3.one;
        }
        #endregion InputChecks

        if (cardSelected)
        {
            Vector2 newPos = Input.mousePosition - startClickPos;

            // Converts screen pixels to reference units. On a screen twice the reference width, a
            // 100 pixel drag moves the card 50 units.
            Vector2 aspectRef = new Vector2(Common.SettingsValues.refAspectRatio.x / Screen.width, Common.SettingsValues.refAspectRatio.y / Screen.height);

            newPos.x = (newPos.x * aspectRef.x);
            newPos.y = (newPos.y * aspectRef.y);

            Vector2 moveToPos = startPos + newPos;

            if (Mathf.Abs(moveToPos.x) > clampXShift)
            {
                if (moveToPos.x > 0)
                    moveToPos.x = clampXShift;
                else
                    moveToPos.x = -clampXShift;
            }

            // The tilt is taken from the position before this frame's move, so it trails the card
            // by one frame.
            CardToSwipe.localEulerAngles = new Vector3(0, 0, (CardToSwipe.anchoredPosition.x - startPos.x) * roatateAmount);

            CardToSwipe.anchoredPosition = moveToPos;
        }

        else
        {
            // The card is put back at startPos right after these checks. So a choice fires only on
            // the release frame, as long as startPos lies within the break points. Up requires x
            // inside the break points, so it never fires together with left or right.
            if (CardToSwipe.anchoredPosition.x > decisionBreakPoint)
            {
                myPanel.SwipeRight();
            }
            if (CardToSwipe.anchoredPosition.x < -decisionBreakPoint)
            {
                myPanel.SwipeLeft();
            }
            if (CardToSwipe.anchoredPosition.y > decisionBreakPoint)
            {
                if (Mathf.Abs(CardToSwipe.anchoredPosition.x) < decisionBreakPoint)
                {
                    myPanel.SwipeUp();
                }
            }

            CardToSwipe.anchoredPosition = startPos;
            CardToSwipe.localEulerAngles = Vector3.zero;
        }

        // The colour is changed, the sound played and the state set only when the card enters a
        // zone whose colour isn't already showing, so holding the card there does nothing more.
        // Entering up plays no sound.
        if (CardToSwipe.anchoredPosition.x > decisionBreakPoint)
        {
            if (BackingToColor.color != Color.green)
            {
                BackingToColor.color = Color.green;
                AudioManager.Instance.SwipeSoundSecondary();
                myState = SwipeState.right;
            }
        }

        if (CardToSwipe.anchoredPosition.x < -decisionBreakPoint)
        {
            if (BackingToColor.color != Color.red)
            {
                BackingToColor.color = Color.red;
                AudioManager.Instance.SwipeSoundSecondary();
                myState = SwipeState.left;
            }
        }

        if (CardToSwipe.anchoredPosition.y > decisionBreakPoint)
        {
            if (Mathf.Abs(CardToSwipe.anchoredPosition.x) < decisionBreakPoint)
            {
                if (BackingToColor.color != Color.yellow)
                {
                    BackingToColor.color = Color.yellow;
                    myState = SwipeState.up;
                }
            }
        }

        // Back inside both break points, the card returns to the starting colour and the none
        // state.
        if (Mathf.Abs(CardToSwipe.anchoredPosition.x) < decisionBreakPoint)
        {
            if (CardToSwipe.anchoredPosition.y < decisionBreakPoint)
            {
                if (BackingToColor.color != startingColor)
                {
                    BackingToColor.color = startingColor;
                    myState = SwipeState.none;
                }
            }
        }
    }
    #endregion UnityCalls
}
