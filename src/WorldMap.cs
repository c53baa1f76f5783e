/*
 * Holds one world map's settings and its PathMap children, filled by SetData from a row of string
 * fields and the player's save. SetData links each path back to this map, collects each path's
 * save record in the same order as myPaths, and passes each path its own data string. The star
 * total and the unlock check then read those paired lists by index. Paths must be set up before
 * SetData runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldMap : MonoBehaviour
{
   

	[SerializeField]
	private string mapID = "001";
    public List<string> myData = new List<string>();
	[SerializeField]
	private string mapDifficulty = "idk";

    private int myStarRequirement;
    /// <summary>
    /// Field 7 of the incoming row holds the star requirement, and field 10 holds the path strings.
    /// </summary>
    private int starReqIndex = 7;
    private DLCData myMapPack;

    public List<PathMap> myPaths = new List<PathMap>();
    private List<PathSaveData> myPathSaveData = new List<PathSaveData>();

    public void HighlightPaths()
    {
        for(int i = 0;i<myPaths.Count;i++)
        {
            myPaths[i].DisplayFirstNode();
        }
    }
    public string getDifficultyString
    {
        get { return mapDifficulty; }
    }

    public void UnHighlightPaths()
    {
        for (int i = 0; i < myPaths.Count; i++)
        {
            myPaths[i].HideFirstNode();
        }
    }

        public DLCData getDLCMap
        {
        get{return myMapPack;}
    }
    public string getMapID
    {
        get { return mapID; }
    }

    public int getStarReq
    {
        get{ return myStarRequirement;}
    }
    public void SetData(string[] incData, GameSave incSave, DLCData myDLC = null)
    {
        if(myDLC!=null)
        {
            myMapPack = myDLC;

        }

        try
        {
            myData.AddRange(incData);
            // Field 10 is split on ':' into one string per path, matched to myPaths by position.
            string[] pathStringData = incData[10].Split(':');
            try
            {
                myStarRequirement = int.Parse(incData[starReqIndex]);

            }
            catch
            {
                Debug.LogError("unable to parse map star value of " + incData[starReqIndex]);
                // A value that fails to parse becomes 0, which MapUnlocked treats as already
                // unlocked.
                myStarRequirement = 0;
            }
            for (int i = 0; i < myPaths.Count; i++)
            {
                //things break since the path data hasnt been set yet. always have the path data set before we set the world map data
                myPaths[i].getWorldMap = this;
                myPathSaveData.Add(incSave.getDataById(myPaths[i].getPathID));
                var pathFields = pathStringData[i].Split('^');
                for (int j = 0; j < pathFields.Length; j++)
                {
                    // A path string is parsed only if one of its '^'-separated fields equals that
                    // path's ID.
                    if (pathFields[j] == myPaths[i].getPathID)
                    {
                        myPaths[i].ParseData(pathStringData[i]);
                    }
                }
            }
        }
        catch
        {
            // Any other failure, such as a row shorter than 11 fields or fewer path strings than
            // paths, abandons the remaining paths and logs the whole row.
            string allData = string.Empty;
            for (int i = 0; i < incData.Length; i++)
            {
                allData += incData[i] + " ";
            }
            Debug.LogError("Error parsing data in world map with data of " + allData);
        }
    }
    //the following is used to see if the map can be unlocked, but it can also be used to see how many stars are inside of the map 
    public int getMapStarsCompleted
    {
        get
        {
            int completedStars = 0;
            for (int i = 0; i < myPathSaveData.Count; i++)
            {
                //if the path is completed, then add the stars to the counter
                if (myPathSaveData[i].pathCompleted)
                {
                    // Completion from the save record at index i is paired with the star value of
                    // myPaths[i].
                    completedStars += myPaths[i].getStarValue;
                }

            }
            return completedStars;
        }
    }

    public bool MapUnlocked(int starscompleted)
    {
        // With a requirement of 12, passing 11 stars returns false and passing 12 returns true.
        if (starscompleted >= myStarRequirement)
        {
            return true;
        }
        return false;
    }
    public PathMap getPathMapByID(string pathID)
    {
        PathMap path = null;
        for (int i = 0; i < myPaths.Count; i++)
        {
            if (myPaths[i].getPathID == pathID)
            {
                // The loop does not stop on a match, so when IDs are duplicated the last matching
                // path is returned.
                path = myPaths[i];
            }
        }

        if (path == null)
        {
            Debug.LogError("UNABLE TO FIND A PATH WITH ID OF: " + pathID + " Make sure you set the ID in the PathMap script to the ID that is set inside the Path File");
        }
        return path;
    }
    public List<string> getData
    {
        get { return myData; }
    }
    public List<PathSaveData> getPathData
    {
        get { return myPathSaveData; }
    }
}
