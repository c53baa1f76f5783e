/*
 * Shows one map's title, logline and difficulty from its data list.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class MapInformationDisplay : MonoBehaviour
{
    public TextMeshProUGUI pathTitle;
    public TextMeshProUGUI pathLogLine;
    public TextMeshProUGUI pathDifficulty;

    //Parsing the data we get back from GetMapByData()
    public void DisplayMapInfo(List<string> myMapInfo)
    {
        gameObject.SetActive(true);

        // Reads entries 1, 2 and 4, so the list needs at least five entries.
        pathTitle.text = myMapInfo[1];
        pathLogLine.text = myMapInfo[2];
        pathDifficulty.text = myMapInfo[4];
    }
}
