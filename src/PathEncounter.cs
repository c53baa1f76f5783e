/*
 * A rollable path encounter parsed from an "id:chance" entry. The layout is the same for every
 * node type.
 */
using UnityEngine;

public class PathEncounter : RollableObject
{
    public PathEncounter(string myData, NodeType myType)
    {
        string[] splitData = myData.Split(':');
        myID = int.Parse(splitData[0]);
        chanceToRoll = int.Parse(splitData[1]);
    }
}
