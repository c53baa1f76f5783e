/*
 * Builds one path node from a tab-separated row with four columns: a header, locations, actions
 * and encounters. The header is parsed first because its node type decides how PathLocation and
 * PathAction read their entries. Each column is parsed inside its own try, so a missing or
 * malformed column is logged and the rest still load. Within the location, action and encounter
 * columns, entries are separated by '^' and their fields by ':'.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathNode
{
    public PathNode(string myData)
    {
        // The lists are created before parsing, so a node whose columns fail still exposes empty
        // lists rather than null.
        myLocations = new List<RollableObject>();
        myActions = new List<RollableObject>();
        myEncounters = new List<RollableObject>();

        // Fewer than four columns raises an index error inside the matching try. That column is
        // then logged and skipped.
        string[] rawNodeData = myData.Split("\t".ToCharArray());

        try
        {
            ParseNode(rawNodeData[0]);
        }
        catch
        {
            CustomDebugger.Instance.DebugError("Trying to parse a path node with an empty node header");
        }


        try
        {
            ParseLocationFiller(rawNodeData[1]);
        }
        catch
        {
            CustomDebugger.Instance.DebugError("Trying to parse path Location data but there is not data to parse");
        }

        try
        {
            ParseAction(rawNodeData[2]);
        }
        catch
        {
            CustomDebugger.Instance.DebugError("Trying to parse path Action data but there is not data to parse");
        }

        try
        {
            ParseEncounterData(rawNodeData[3]);
        }
        catch
        {
            CustomDebugger.Instance.DebugError("Trying to parse path Encounter data but there is not data to parse");
        }
    }

    private List<RollableObject> myLocations;
    private List<RollableObject> myActions;
    private List<RollableObject> myEncounters;

    public int nodeId { get; private set; }
    public NodeType myType { get; private set; }
    public float rewardMultiplier { get; private set; }
    public float difficultyMultiplier { get; private set; }
    public string myHint { get; private set; }
    public string successString { get; private set; }
    public string failureString { get; private set; }

    public List<RollableObject> getLoctions
    {
        get { return myLocations; }
    }

    public List<RollableObject> getActions
    {
        get { return myActions; }
    }

    public List<RollableObject> getEncoutners
    {
        get { return myEncounters; }
    }

    #region To Be Parsed Methods
    /// <summary>
    /// The header fields are separated by '^' in this order: id, type code, reward percent,
    /// difficulty percent, hint, success text and failure text.
    /// </summary>
    public void ParseNode(string nodeData)
    {

        string[] rawNodeData = nodeData.Split("^".ToCharArray());
        nodeId = int.Parse(rawNodeData[0]);

        int intNodeType = int.Parse(rawNodeData[1]);

        // Codes 1, 2 and 3 map to filler, story and final. Any other code is logged, and myType
        // keeps its default.
        switch(intNodeType)
        {
            case 1:
                myType = NodeType.PathFillerQuest;
                break;
            case 2:
                myType = NodeType.PathStoryQuest;
                break;
            case 3:
                myType = NodeType.PathFinalQuest;
                break;
            default:
                Debug.LogError("Unable to parse the node type of " + intNodeType);
                break;
        }

        // Percent values become multipliers. For example, 150 becomes 1.5 and 80 becomes 0.8.
        rewardMultiplier = int.Parse(rawNodeData[2]) * .01f;
        difficultyMultiplier = int.Parse(rawNodeData[3]) * .01f;

        myHint = rawNodeData[4];
        // An empty success or failure field leaves that string null rather than empty.
        if(rawNodeData[5] != string.Empty)
        {
            successString = rawNodeData[5];
        }

        if(rawNodeData[6] != string.Empty)
        {
            failureString = rawNodeData[6];
        }
    }

    /// <summary>
    /// Each entry becomes a PathLocation parsed in the filler or predetermined layout, according to
    /// myType. The constructor uses this method for every node type.
    /// </summary>
    public void ParseLocationFiller(string locationData)
    {
        string[] rawLocationData = locationData.Split("^".ToCharArray());

        for (int i = 0; i < rawLocationData.Length; i++)
        {
            myLocations.Add(new PathLocation(rawLocationData[i], myType));
        }
    }

    /// <summary>
    /// The body is the same as ParseLocationFiller, since PathLocation picks its own layout from
    /// myType.
    /// </summary>
    public void ParseLocationPreDetermined(string locationData)
    {
        string[] rawLocationData = locationData.Split("^".ToCharArray());

        for (int i = 0; i < rawLocationData.Length; i++)
        {
            myLocations.Add(new PathLocation(rawLocationData[i], myType));
        }
    }

    public void ParseAction(string actionData)
    {
        string[] rawActionData = actionData.Split("^".ToCharArray());

        for (int i = 0; i < rawActionData.Length; i++)
        {
            // The layout used for actions follows myType, so a wrong type code changes how the
            // action fields are read.
            myActions.Add(new PathAction(rawActionData[i], myType));
        }
    }

    public void ParseEncounterData(string encounterData)
    {
        string[] rawEcounterData = encounterData.Split("^".ToCharArray());

        for(int i = 0; i < rawEcounterData.Length; i ++)
            {
            myEncounters.Add(new PathEncounter(rawEcounterData[i], myType));
            }
    }
    #endregion
}
