/*
 * A rollable path action that is parsed from one colon-separated entry. Its layout depends on the
 * node type.
 */
using UnityEngine;

public class PathAction : RollableObject
{
    /// <summary>
    /// For a filler node the entry is "id:chance". Otherwise it is
    /// "pathNodeID:object:verb:adjective:questID". The second form leaves myID and chanceToRoll at
    /// 0.
    /// </summary>
    public PathAction(string myData, NodeType incType)
    {
        if(incType == NodeType.PathFillerQuest)
        {
            ParseFillerData(myData.Split(':'));
        }
        else
        {
            ParsePredeterminedData(myData.Split(':'));
        }
    }

    public int pathNodeID { get; private set; }
    public string actionObject { get; private set; }
    public string actionVerb { get; private set; }
    public string actionAdjective { get; private set; }
    public int questID { get; private set; }

    public void ParseFillerData(string[] incData)
    {
        myID = int.Parse(incData[0]);
        chanceToRoll = int.Parse(incData[1]);
    }

    public void ParsePredeterminedData(string[] incData)
    {
        // A predetermined entry with fewer than five fields throws here. PathNode catches that and
        // logs it.
        pathNodeID = int.Parse(incData[0]);
        actionObject = incData[1];
        actionVerb = incData[2];
        actionAdjective = incData[3];
        questID = int.Parse(incData[4]);
    }
}
