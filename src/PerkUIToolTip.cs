using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

/// <summary>
/// Display a tool tip when hovering over a perk ui icon
/// </summary>
public class PerkUIToolTip : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField] private TextMeshProUGUI myName = null;

    private MerchantPerk myPerk = null;

    /// <summary>
    /// Init the tooltip with the perk that it will display info about when moused over
    /// set the name in the panel and activate this thing
    /// </summary>
    public void Init(MerchantPerk incPerk)
    {
        myPerk = incPerk;
        // Init must run before any hover, since OnPointerEnter reads myPerk without a null check.
        myName.text = myPerk.getName;
        gameObject.SetActive(true);
    }

    #region Inherited Functions
    public void OnPointerEnter(PointerEventData eventData)
    {
        ToolTipType tempType = ToolTipType.unset;
        // A perk is shown as either a contract or a ticket tooltip; unset is never passed on.
        if (myPerk.getIsContract) { tempType = ToolTipType.contract; }
        else { tempType = ToolTipType.ticket; }

        ToolTipManager.Instance.DisplayToolTip(myPerk.getDesc, tempType);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Hides whatever tooltip is showing, so leaving this icon also clears a tooltip opened
        // elsewhere.
        ToolTipManager.Instance.HideToolTip();
    }
    #endregion
}
