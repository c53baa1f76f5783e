/*
 * Shows one merchant perk with the panel's contract or perk icon, chosen by getIsContract.
 * SelectMe passes that perk back to the MerchantPanel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PerkUIDisplay : MonoBehaviour
{
    private MerchantPanel myPanel;
    [SerializeField]
    private Image myDisplay;
    [SerializeField]
    private TextMeshProUGUI myName;
    [SerializeField]
    private TextMeshProUGUI myDesc;

    private MerchantPerk myPerk;

    public void Init(MerchantPanel incPanel, MerchantPerk incPerk)
    {
        myPanel = incPanel;
        myPerk = incPerk;
        if (myPerk.getIsContract)
        {
            // The icon is skipped when no Image is assigned, while the name and description are
            // always set.
            if (myDisplay != null)
            {
                myDisplay.sprite = myPanel.getContractIcon;
            }
        }
        else
        {
            if (myDisplay != null)
            {
                myDisplay.sprite = myPanel.getPerkIcon;
            }
        }
        myName.text = myPerk.getName;
        myDesc.text = myPerk.getDesc;
    }

    public void SelectMe()
    {
        myPanel.SelectPerk(myPerk);
    }
}
