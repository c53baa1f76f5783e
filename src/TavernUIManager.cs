using UnityEngine;
using TMPro;
using DragonTavern.SaveData;

/*
 * The Tavern UI manager is responsible for controlling all the visual cues on screen like the updates to the tavern costs. 
 * It is also responsible for the tavern UpgradePanel Confirmation Window and the actions that the buttons will take should the player confirm or cancel an upgrade
 */
public class TavernUIManager : MonoBehaviour
{

    [SerializeField]
    private TextMeshProUGUI TavernLevelText;
    [SerializeField]
    private TextMeshProUGUI TavernUpgradeCostText;

    //Setters:
    public void SetTavernLevel(int tavernLevel)
    {
        // The level argument is not used here; only the cost refresh runs.
        SetTavernUpgradeCost();
    }

    public void SetTavernUpgradeCost()
    {
    }
        
    
    
    //try to call this function from a button
    public void UpgradeTavern()
    {
        if (GameManager.Instance.getPlayer.getSetGold >= GameManager.Instance.getTavern.TavernUpgradeCost)
        {
            GameManager.Instance.getPlayer.getSetGold -= GameManager.Instance.getTavern.TavernUpgradeCost;
            GameManager.Instance.getTavern.UpgradeTavern();
            // The sound is optional; the upgrade still goes through when no audio manager exists.
            if (AudioManager.Instance != null)
            {
                AudioManager.Instance.UpgradeTavern();
            }
        }
    }

}
