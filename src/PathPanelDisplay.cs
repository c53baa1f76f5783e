/*
 * Fills the path panel for a map and relays path choices and back navigation to
 * MapAndPathSelection.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class PathPanelDisplay : MonoBehaviour
{
    [SerializeField]
    TextMeshProUGUI MapTitle;
    MapAndPathSelection myMapPathSelection;

    [SerializeField]
    List<PathDisplay> PathDisplayObjs = new List<PathDisplay>();

    public void Init(WorldMap incMap, MapAndPathSelection incMapPath)
    {
        //just need the indexed data not the description which will be at the far end of the array
        string[] MapData = incMap.myData[10].Split(':');
        myMapPathSelection = incMapPath;

        MapTitle.text = incMap.getDifficultyString;

        // Entry i goes to display i, so there must be at least as many displays as entries.
        // Displays beyond the entry count are not reinitialised and keep their previous state,
        // including being hidden after LockPathSelection.
        for (int i = 0; i < MapData.Length; i++)
        {
            PathDisplayObjs[i].Init(MapData[i], this);
        }
    }

    public void ChoosePath(PathMap incPath, string trophyID)
    {
        myMapPathSelection.ChoosePath(incPath, trophyID);
    }

    public void ReturnToChooseMap()
    {
        myMapPathSelection.ReturnToMapSelection();
    }

    public void LockPathSelection(WorldMap lockedMap)
    {

        MapTitle.text = lockedMap.getDifficultyString;
        // Hides every display; Init shows only the displays it fills.
        for(int i = 0; i<PathDisplayObjs.Count; i++)
        {
            PathDisplayObjs[i].LockPath();
            PathDisplayObjs[i].gameObject.SetActive(false);
        }
    }
}
