/*
 * Shows a single tooltip that follows the pointer. DisplayToolTip sets the text, picks a backing
 * sprite by ToolTipType and shows the tooltip, and HideToolTip hides it. Each fixed update turns
 * the pointer position into canvas units plus popUpOffSetVec. While the tooltip is visible, a side
 * offset is added. Traits always float left, contracts and tickets float right, and other types
 * pick a side by which half of the screen the pointer is in. Instance returns the manager
 * registered in Awake, or searches the scene and logs an error if there is none.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class ToolTipManager : MonoBehaviour
{

    static ToolTipManager _toolTipManager;

    #region Variables

    [SerializeField]
    Sprite traitBacking;

    [SerializeField]
    Sprite contractBacking;

    [SerializeField]
    Sprite ticketBacking;

    [SerializeField]
    Sprite defaultBacking;

    [SerializeField]
    Image myBacking;

    [SerializeField]
    RectTransform myToolTip;

    [SerializeField]
    TextMeshProUGUI myText;

    ToolTipType curType = ToolTipType.unset;

    [SerializeField]
    Vector2 popUpOffSetVec;
    [SerializeField]
    Vector2 rightOffsetVec;
    [SerializeField]
    Vector2 leftOffsetVec;

    Vector2 mousePosPercentage = Vector2.zero;

    Vector2 moveToVec = Vector2.zero;

    [SerializeField]
    RectTransform myCanvas;
    #endregion Variables

    public static ToolTipManager Instance
    {
        get
        {
            if (_toolTipManager == null)
            {
                if (FindObjectOfType<ToolTipManager>() != null)
                {

                    _toolTipManager = FindObjectOfType<ToolTipManager>();
                    return _toolTipManager;
                }
                else
                {
                    Debug.LogError("Something in the scene is looking for the tooltip manager but it cannot be found");
                    return null;
                }
            }
            return _toolTipManager;
        }
    }

    private void Awake()
    {
        // The first manager to wake is kept. A later one only logs an error and is never returned
        // by Instance.
        if (_toolTipManager == null)
        {
            _toolTipManager = this;
        }
        else
        {
            Debug.LogError("for some reason we have two tooltip managers in the scene");
        }
    }

    public void DisplayToolTip(string text, ToolTipType incType = ToolTipType.unset)
    {
        // The type is kept so FixedUpdate can pick the side offset for as long as the tooltip
        // stays open.
        curType = incType;

        switch (incType)
        {
            case ToolTipType.unset:
                myBacking.sprite = defaultBacking;
                break;
            case ToolTipType.trait:
                myBacking.sprite = traitBacking;
                break;
            case ToolTipType.contract:
                myBacking.sprite = contractBacking;
                break;
            case ToolTipType.ticket:
                myBacking.sprite = ticketBacking;
                break;
            default:
                break;
        }

        myText.text = text;
        myToolTip.gameObject.SetActive(true);
    }

    public void HideToolTip()
    {
        myToolTip.gameObject.SetActive(false);
    }

    private void FixedUpdate()
    {

        CalculateMousePos();

        if (myToolTip.gameObject.activeInHierarchy)
        {
            if (curType == ToolTipType.trait)
            {
                FloatToolTipLeft();
            }
            else if (curType == ToolTipType.contract || curType == ToolTipType.ticket)
            {
                FloatToolTipRight();
            }
            else
            {
                FloatToolTipDynamic();
            }
        }

        // The position is written even while the tooltip is hidden, just without a side offset.
        myToolTip.anchoredPosition = moveToVec;
    }

    private void CalculateMousePos()
    {
        // The pointer becomes a screen fraction, which is then scaled by the canvas size. A
        // pointer at 960 on a 1920 pixel screen, with a canvas 1600 wide, gives 800.
        mousePosPercentage.x = Input.mousePosition.x / Screen.width;
        mousePosPercentage.y = Input.mousePosition.y / Screen.height;

        moveToVec.x = mousePosPercentage.x * myCanvas.rect.width;
        moveToVec.y = mousePosPercentage.y * myCanvas.rect.height;

        moveToVec.x += popUpOffSetVec.x;
        moveToVec.y += popUpOffSetVec.y;
    }

    public void FloatToolTipDynamic()
    {
        // A pointer in the right half of the screen takes the right offset, and a pointer in the
        // left half takes the left one.
        if (mousePosPercentage.x > .5f)
        {
            FloatToolTipRight();
        }
        else
        {
            FloatToolTipLeft();
        }
    }

    public void FloatToolTipRight()
    {

        moveToVec.x += rightOffsetVec.x;
        moveToVec.y += rightOffsetVec.y;
    }

    public void FloatToolTipLeft()
    {
        moveToVec.x += leftOffsetVec.x;
        moveToVec.y += leftOffsetVec.y;
    }
}
