/*
 * Coordinates the map and path choice screens. WorldSwiping supplies the maps and the current map,
 * this class shows the map info or the path panel, and a chosen path is passed on to GameManager.
 * A locked map gets a panel showing its star requirement, and UnlockMap trades gems for the map
 * and saves.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class MapAndPathSelection : MonoBehaviour
{
    static MapAndPathSelection _mapPathSelection;
    /// <summary>
    /// Returns the cached instance or the first one found in the scene. Unlike AudioManager's
    /// getter, it returns null without logging when none exists.
    /// </summary>
    public static MapAndPathSelection Instance
    {
        get
        {
            if (_mapPathSelection == null)
            {

                if (FindObjectOfType<MapAndPathSelection>() != null)
                {
                    _mapPathSelection = FindObjectOfType<MapAndPathSelection>();
                    return _mapPathSelection;
                }
                return null;
            }
            else
            {
                return _mapPathSelection;
            }
        }
    }

    UIManager myMan;

    [SerializeField]
    MapInformationDisplay myMapInfo;
    [SerializeField]
    PathPanelDisplay myPathInfo;


    [SerializeField]
    GameObject LockedMapPanel;
    [SerializeField]
    TextMeshProUGUI lockedPanelText;

    public void Init(UIManager incMan)
    {
        myMan = incMan;
        myMapInfo.gameObject.SetActive(false);
        myPathInfo.gameObject.SetActive(false);
    }

    public void PromptMapSelection(string[] MapData)
    {
        WorldSwiping.Instance.SpawnMaps(MapData);
        myMapInfo.gameObject.SetActive(true);
    }
    public void DisplayMap(List<string> curMap)
    {
        myMapInfo.DisplayMapInfo(curMap);
    }
    public void ChooseMap(WorldMap myMap)
    {
        LockedMapPanel.gameObject.SetActive(false);
        PromptPathSelection(myMap);
    }
    /// <summary>
    /// Disables and hides every path entry for the current map, then shows that map's star
    /// requirement on the locked panel.
    /// </summary>
    public void LockMap()
    {
        myPathInfo.LockPathSelection(WorldSwiping.Instance.getCurMap());
        LockedMapPanel.gameObject.SetActive(true);
        lockedPanelText.text = WorldSwiping.Instance.getCurMap().getStarReq.ToString();
    }
    //Accepting unlock quest
    public void UnlockMap()
    {
        //Grab Data, Spend the currency
        if (WorldSwiping.Instance.getCurMap().getStarReq <= GameManager.Instance.getSave.getCurrentGems)
        {
            // Reached only when the gems cover the requirement; otherwise nothing happens. The
            // save is written after spending, so the stored file holds both the unlock and the
            // spent gems. Stats are then rebuilt from the save and WorldSwiping.ChooseMap runs
            // again. For example, a requirement of 5 with 7 gems unlocks the map and spends 5.
            GameManager.Instance.getSave.getMapDataById(WorldSwiping.Instance.getCurMap().getMapID).UnlockMap();
            GameManager.Instance.getSave.SpendGems(WorldSwiping.Instance.getCurMap().getStarReq);
            LoadSaveUtility.Save(GameManager.Instance.getSave);
            MetaPlayerStats.Instance.Init(GameManager.Instance.getSave);
            WorldSwiping.Instance.ChooseMap();
        }
    }

    public void PromptPathSelection(WorldMap myMap)
    {
        myPathInfo.gameObject.SetActive(true);
        myPathInfo.Init(myMap, this);
    }

    public void ChoosePath(PathMap chosenPath, string trophyID)
    {
        CustomDebugger.Instance.DebugBehavior("Chosen Path " + chosenPath.getPathID);
        GameManager.Instance.ChoosePath(chosenPath, trophyID);
        HidePath();
    }

    public void HidePath()
    {
        myPathInfo.gameObject.SetActive(false);
    }
    public void HideMap()
    {
        myMapInfo.gameObject.SetActive(false);
    }

    public void ReturnToMapSelection()
    {
        myPathInfo.gameObject.SetActive(false);
        myMapInfo.gameObject.SetActive(true);
    }

    public void PlayMapLockedAudioClip()
    {
        AudioManager.Instance.Locked();
    }
    public void SwitchToTrophyRoom()
    {
        GameManager.Instance.SwitchToTrophyRoom();
    }
}
