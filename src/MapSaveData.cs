/*
 * Save record for one map, keyed by its ID. A map starts locked, and UnlockMap sets it unlocked
 * with no way back in this class.
 */
using UnityEngine;
[System.Serializable]
public class MapSaveData
{
    #region serialize
    [SerializeField]
    private bool mapUnlocked;
    [SerializeField]
    private string mapID = string.Empty;
    #endregion
    public MapSaveData(string newID)
    {
        mapID = newID;
        mapUnlocked = false;
    }
    public bool isMapUnlocked
    {
        get
        {
            return mapUnlocked;
        }
    }
    public void UnlockMap()
    {
        mapUnlocked = true;
    }
    public string getMapID
    {
        get
        {
            return mapID;
        }
    }
}
