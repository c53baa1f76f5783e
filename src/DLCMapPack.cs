/*
 * Pairs one loaded asset bundle with its DLCData and uses the bundle name as its ID. The
 * constructor logs each scene path in the bundle, and getBundleScenePath finds a scene by
 * substring match against those paths.
 */
using UnityEngine;
public class DLCMapPack
{
    private DLCData myData;
    private AssetBundle myBundle;
    private string myIdentifier = string.Empty;
    public DLCMapPack(AssetBundle incBundle, DLCData incData)
    {
        myBundle = incBundle;
        myData = incData;
        myIdentifier = myBundle.name;
        string[] tempNames = myBundle.GetAllScenePaths();
        for (int i = 0; i < tempNames.Length; i++)
        {
            Debug.LogError(tempNames[i]);
        }
    }
    public string myID
    {
        get
        {
            return myIdentifier;
        }
    }
    public DLCData getData
    {
        get
        {
            return myData;
        }
    }
    /// <summary>
    /// Returns the last scene path that contains mapID, or an empty string if none does. Because it
    /// matches substrings, an ID of 1 also matches paths containing 10.
    /// </summary>
    public string getBundleScenePath(string mapID)
    {
        string scenePath = string.Empty;
        string[] tempPaths = myBundle.GetAllScenePaths();
        for (int i = 0; i < tempPaths.Length; i++)
        {
            if (tempPaths[i].Contains(mapID))
            {
                scenePath = tempPaths[i];
            }
        }
        return scenePath;
    }
}
