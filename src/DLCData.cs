/*
 * Serializable container for a DLC's map data lines and its named paths. DLCManager reads it back
 * from .dat files with BinaryFormatter and pairs it with the asset bundle of the same name.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class DLCData
{

    [SerializeField]
    string[] mapData;

    [SerializeField]
    Dictionary<string, string[]> myPaths = new Dictionary<string, string[]>();
    public void setMapData(string[] incData)
    {
        mapData = incData;
    }
    /// <summary>
    /// Each call logs the ID. Dictionary.Add throws if the path ID is already stored.
    /// </summary>
    public void setPathData(string pathID,string[] incPath)
    {
        Debug.LogError("adding path with ID of " + pathID);
        myPaths.Add(pathID, incPath);
    }
    public Dictionary<string,string[]> getPaths
    {
        get
        {
            return myPaths;
        }
    }
    public string[] getMapData
    {
        get
        {
            return mapData;
        }
    }
}
