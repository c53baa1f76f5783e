/*
 * One path entry on the path panel. Init parses a caret-separated record together with the saved
 * progress for that path. The button passes the path to PathPanelDisplay, and hovering shows the
 * logline panel.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PathDisplay : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    TextMeshProUGUI pathTitle;
    [SerializeField]
    TextMeshProUGUI pathLogline;
    [SerializeField]
    TextMeshProUGUI pathDifficulty;
    [SerializeField]
    TextMeshProUGUI pathStarCompleted;

    [SerializeField]
    GameObject progressPanel;
    [SerializeField]
    GameObject resetData;

    [SerializeField]
    GameObject loglinePanel;

    [SerializeField]
    TextMeshProUGUI campTier;
    [SerializeField]
    TextMeshProUGUI questTier;
    [SerializeField]
    TextMeshProUGUI curGold;
    [SerializeField]
    TextMeshProUGUI curProgress;
    [SerializeField]
    TextMeshProUGUI curTrophy;


    PathPanelDisplay myPanel;
    int myStars;
    [SerializeField]
    int yOffset = 100;

    
    float startingYValue;
    

    string myID = string.Empty;
    string myTrophyID = string.Empty;


    public void Init(string myData, PathPanelDisplay incPanel)
    {
        // Fields used: 0 id, 1 title, 2 logline, 3 step count, 6 star text and 7 trophy id, so a
        // record needs at least eight fields.
        string[] pathStats = myData.Split('^');
        myPanel = incPanel;
        loglinePanel.gameObject.SetActive(false);

        myID = pathStats[0];
        pathTitle.text = pathStats[1];
        pathLogline.text = pathStats[2];
        myTrophyID = pathStats[7];

        // Re-enables the button that LockPath turns off, so an entry reused for an unlocked map
        // becomes clickable again.
        gameObject.GetComponent<Button>().enabled = true;

        PathSaveData progressData = GameManager.Instance.getSave.getDataById(myID);

        if (progressData.getPathProgress != 0)
        {
            progressPanel.SetActive(true);
            resetData.SetActive(true);
            campTier.text = progressData.getCurrentTavernLevel.ToString();
            questTier.text = progressData.getCurrentTier.ToString();
            curGold.text = progressData.getCurrentGold.ToString();
            // Progress is shown one-based: saved progress 2 with field 3 set to 5 shows "3 / 5".
            curProgress.text = (progressData.getPathProgress + 1).ToString() + " / " + pathStats[3];

        }
        else
        {
            progressPanel.SetActive(false);
            resetData.SetActive(false);
        }

        pathStarCompleted.text = pathStats[6];
        gameObject.SetActive(true);
    }

    public void ChoosePath()
    {
        myPanel.ChoosePath(WorldSwiping.Instance.getCurMap().getPathMapByID(myID), myTrophyID);

        AudioManager.Instance.IncomingTweet();
    }
    public void LockPath()
    {
        gameObject.GetComponent<Button>().enabled = false;
    }

    public void ClearPath()
    {
        // Resets the run in the save data and hides the progress widgets. Their texts keep the old
        // values until the next Init.
        GameManager.Instance.getSave.getDataById(myID).ResetRun();
        progressPanel.SetActive(false);
        resetData.SetActive(false);
    }


    /// <summary>
    /// Init hides the logline panel, so it shows only while the pointer is over this entry.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        loglinePanel.gameObject.SetActive(true);
    }


    public void OnPointerExit(PointerEventData eventData)
    {
        loglinePanel.gameObject.SetActive(false);
    }
}
