/*
 * Fills a quest card's UI from a Quest: it picks the art by quest type, writes the text fields,
 * shows difficulty as a number or a label, and toggles the path icon. The objective, location and
 * description fields may be left unassigned, but reward, difficulty and the images must be set.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Quest Card disaply the info of a quest
/// </summary>
public class QuestCard : MonoBehaviour
{
    //Serailzied variables
    #region Serialized Variables
    [SerializeField] private TextMeshProUGUI QuestObjective;
    [SerializeField] private TextMeshProUGUI QuestReward;
    [SerializeField] private TextMeshProUGUI QuestDifficulty;
    [SerializeField] private TextMeshProUGUI QuestLocation;
    [SerializeField] private TextMeshProUGUI QuestDescription;
    [SerializeField] private Image PathQuestIcon;
    [SerializeField] private Image QuestArt;

    public DifficultyDisplayType myDisplayType;
    #endregion

    /// <summary>
    /// Display the quest information on the Card UI
    /// </summary>
    /// <param name="myQuest"></param>
    public void DisplayQuest(Quest myQuest)
    {
        // The image lookup is wrapped so that a failed lookup only logs an error and the rest of
        // the card still fills in.
        try
        {
            if (myQuest.getQuestType == NodeType.PathFillerQuest)
            {
                QuestArt.sprite = GameManager.Instance.getPool.getQuestImageById(myQuest.getLocationObj, myQuest.getImageID);
            }
            else
            {
                // Story and final quests use the art for the current path's story node index, not
                // the quest's own image ID.
                QuestArt.sprite = GameManager.Instance.getPool.getPathImageById(GameManager.Instance.getCurPath.getCurStoryNodeIndex);
            }
        }
        catch
        {
            Debug.LogError("Error while trying to get the image for quest card");
        }

        if (QuestObjective != null)
        {
            QuestObjective.text = myQuest.objective;
        }
        QuestReward.text = myQuest.reward.ToString();

        if (QuestLocation != null)
        {
            QuestLocation.text = myQuest.location;
        }

        if (QuestDescription != null)
        {
            QuestDescription.text = myQuest.objective + " at the " + myQuest.location;
        }

        // In total mode the raw difficulty number is shown; any other mode maps the difficulty
        // percentile to a word label.
        if(myDisplayType == DifficultyDisplayType.total)
        {
            QuestDifficulty.text = myQuest.difficulty.ToString();
        }
        else
        {
            Debug.Log(myQuest.getDifficultyPercentile + " " + 1.15f + " " + 0.85f);
            string tempStr = string.Empty;
            // Both bounds are strict, so 1.2 gives Hard, 0.8 gives Easy, and exactly 1.15 or 0.85
            // gives Medium.
            if(myQuest.getDifficultyPercentile > 1.15f)
            {
                tempStr = "Hard";
            }
            else if(myQuest.getDifficultyPercentile < 0.85f)
            {
                tempStr = "Easy";
            }
            else
            {
                tempStr = "Medium";
            }

            QuestDifficulty.text = tempStr;
        }

        // The icon is hidden in the other branch, so a reused card does not keep it from an
        // earlier quest.
        if(myQuest.getQuestType == NodeType.PathStoryQuest || myQuest.getQuestType == NodeType.PathFinalQuest)
        {
            PathQuestIcon.gameObject.SetActive(true);
        }
        else
        {
            PathQuestIcon.gameObject.SetActive(false);
        }
    }
}
