using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DragonTavern.SaveData;

//This is the little character information panel that would be displayed during a quest to show a little information regarfing the buffs that were recived
//EncounterBonusData is kind of a silly little class name but it functions as just character information data, And goes along with the playerToAdventurerProfile class
public class EncounterProfileCard : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI myName;
    [SerializeField]
    private TextMeshProUGUI myTrait;
    [SerializeField]
    private TextMeshProUGUI myLikes;
    [SerializeField]
    private TextMeshProUGUI myDislikes;

    [SerializeField]
    private Image myImage;

    /// <summary>
    /// Shows one encounter's name, image, trait, likes and dislikes.
    /// </summary>
    public void Init(EncounterBonusData incEnc)
    {
        // Encounters without bonus data have nothing to show here.
        if (incEnc == null)
        {
            return;
        }
        myName.text = incEnc.getName;
        // Quest objectives take their image from the current quest instead of the encounter pool.
        if (incEnc.getIsQuestObjective)
        {
            Quest quest = GameManager.Instance.getAdventure.getAdventureData.curQuest;
            // Quest type 0 uses the location's quest image; any other type uses the image for the
            // current story node.
            if (quest.getQuestType == NodeType.PathFillerQuest)
            {
               myImage.sprite = GameManager.Instance.getPool.getQuestImageById(quest.getLocationObj, quest.getImageID);
            }
            else
            {
                myImage.sprite = GameManager.Instance.getPool.getPathImageById(GameManager.Instance.getCurPath.getCurStoryNodeIndex);
            }
            // A revenge quest overrides the image chosen above with the betrayer's selfie.
            if(GameManager.Instance.getAdventure.getAdventureData.curQuest.isRevengeQuest)
            {
                 Character betrayer = GameManager.Instance.getAdventure.getAdventureData.getBetrayer;
                myImage.sprite = GameManager.Instance.getPool.getSelfieById(betrayer.getRace, betrayer.getTempImageIndex, betrayer.getGender);
            }
        }
        else
        {
            myImage.sprite = GameManager.Instance.getPool.getEncounterImageByID(incEnc.getId);
        }
        if (incEnc != null)
        {
            myTrait.text = incEnc.getTrait;
            // Cleared first because the loops below append to the text.
            myLikes.text = string.Empty;
            myDislikes.text = string.Empty;

            // Entries are joined with new lines and no trailing one, so two likes give two lines.
            for (int i = 0; i < incEnc.getLikes.Count; i++)
            {
                myLikes.text += incEnc.getLikes[i];
                if (i != (incEnc.getLikes.Count) - 1)
                {
                    myLikes.text += System.Environment.NewLine; 
                }
            }

            for (int i = 0; i < incEnc.getDislikes.Count; i++)
            {
                myDislikes.text += incEnc.getDislikes[i];
                if (i != (incEnc.getDislikes.Count) - 1)
                {
                    myDislikes.text += System.Environment.NewLine;
                }
            }
        }
    }
}
