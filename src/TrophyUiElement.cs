/*
 * One entry in a trophy list. Init must be called first to bind the trophy, its sprite and the
 * manager. DisplayTrophy then shows the trophy's model under the manager's mesh location, creating
 * the model once and reusing it afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrophyUiElement : MonoBehaviour
{
    [SerializeField]
    private Image myImage;
    private Trophy myTrophy;
    private TrophyCanvasManager myManager;
    private GameObject myObject;
    public void Init(Trophy incTrophy, TrophyCanvasManager incManager)
    {
        myManager = incManager;
        myTrophy = incTrophy;
        myImage.sprite = myTrophy.getImage;

    }

    public void DisplayTrophy()
    {

        myManager.HidePreviousTrophy();
        if (myObject == null)
        {

            myObject = Instantiate(myTrophy.getPrefab, Vector3.zero, Quaternion.identity, myManager.getMeshLocation);
            myObject.transform.localPosition = Vector3.zero;
            myObject.transform.localScale = Vector3.one;
            // After creating the model the method calls itself once, and that call takes the other
            // branch to register and activate it.
            DisplayTrophy();
        }
        else
        {
            myManager.SetDisplayingTrophy(myObject, myTrophy);
            myObject.gameObject.SetActive(true);

        }
    }
}
