/*
 * A rollable path location that is parsed from one colon-separated entry according to the node
 * type.
 */
using UnityEngine;

public class PathLocation : RollableObject
{
    public PathLocation(string myData, NodeType myType)
    {
        // Filler nodes carry "id:chance". Other nodes carry "id:object:adjective" and leave
        // chanceToRoll at 0.
        if(myType == NodeType.PathFillerQuest)
        {
            ParseAsFiller(myData.Split(':'));
        }
        else
        {
            ParseAsPreDetermined(myData.Split(':'));
        }
    }

    public string locationObject { get; private set; }
    public string locationAdjective { get; private set; }

    private void ParseAsFiller(string[] incData)
    {
        myID = int.Parse(incData[0]);
        chanceToRoll = int.Parse(incData[1]);
    }

    /// <summary>
    /// Extra fields after the third are ignored, and missing ones throw an index error.
    /// </summary>
    private void ParseAsPreDetermined(string[] incData)
    {
        myID = int.Parse(incData[0]);
        locationObject = incData[1];
        locationAdjective = incData[2];
    }
}
