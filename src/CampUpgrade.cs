/*
 * Drives one camp-upgrade button. Init receives its CampUpgrader, description, cost, availability
 * and type, and styles the attached Image by availability: gray with the default sprite when
 * unavailable, white with the default sprite when available, and the purchased sprite when
 * purchased. Click forwards the stored type to CampUpgrader.Upgrade only when the status is
 * available.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CampUpgrade : MonoBehaviour {

    /// <summary>
    /// Changes only through Init, so the button stays clickable until Init is called again with a
    /// new status.
    /// </summary>
    CampUpgradeAvailability myStatus;
    CampUpgradeType myType;
    [SerializeField]
    TextMeshProUGUI myDesc;
    [SerializeField]
    TextMeshProUGUI myCost;

    CampUpgrader myCampUpgrader;
	
    public void Init(CampUpgrader incUpgrader, string desc, int cost, CampUpgradeAvailability incStatus, CampUpgradeType incType)
    {
        myCampUpgrader = incUpgrader;
        myStatus = incStatus;
        myType = incType;
        myDesc.text = desc;
        // The cost is shown as a plain integer, for example 250 becomes "250".
        myCost.text = cost.ToString();

        switch(myStatus)
        {
            case CampUpgradeAvailability.unAvailable:
                if (gameObject.GetComponent<Image>() != null)
                {
                    gameObject.GetComponent<Image>().color = Color.gray;
                    gameObject.GetComponent<Image>().sprite = myCampUpgrader.getDefaultSprite;
                }
                break;
            case CampUpgradeAvailability.available:
                if (gameObject.GetComponent<Image>() != null)
                {
                    gameObject.GetComponent<Image>().color = Color.white;
                    gameObject.GetComponent<Image>().sprite = myCampUpgrader.getDefaultSprite;
                }
                break;
            case CampUpgradeAvailability.purchased:
                if (gameObject.GetComponent<Image>() != null)
                {
                    // This branch tests for an Image but also reads a Button component, so a
                    // purchased card needs both. It does not set a color, so the Image keeps
                    // whatever color it already had.
                    gameObject.GetComponent<Button>().transition = Selectable.Transition.ColorTint;
                    gameObject.GetComponent<Image>().sprite = myCampUpgrader.getPurchasedSprite;
                }
                break;

        }
    }

    public void Click()
    {
        if (myStatus == CampUpgradeAvailability.available)
        {
            myCampUpgrader.Upgrade(myType);
        }
    }
}
