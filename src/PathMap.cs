/*
 * Lays out one quest path on the world map and moves the player marker along it. Init spawns the
 * marker hidden at the tavern, then a coroutine places one icon per PathNode on the splines of the
 * serialized primary nodes and links the icons with the shared line. It then reveals the marker at
 * the saved location and starts the adventure UI. ParseData fills the star and experience values
 * from a '^'-separated record.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PathMap : MonoBehaviour
{
    [SerializeField]
    private WorldMap myMap;

    [SerializeField]
    private MapCharacter myCharacter;

    [SerializeField]
    private string PathID = string.Empty;

    [SerializeField]
    private List<PathMapNode> PathPrimaryNodes = new List<PathMapNode>();

    private List<Transform> AllPathNodes = new List<Transform>();

    private float speed = 0.1f;

    private int currentNode;

    [SerializeField]
    private int starValue;

    private int expValue;

    private float spawnNodeDelay = 0.35f;

    public void Init(List<PathNode> myNodes)
    {
        GameObject go = Instantiate(PathIcons.Instance.getPlayerObject, TavernIdentifier.Instance.gameObject.transform.position, Quaternion.identity, transform);
        myCharacter = go.gameObject.GetComponent<MapCharacter>();
        myCharacter.gameObject.SetActive(false);

        IEnumerator coRoutine = SpawnNodeIcons(myNodes);
        StartCoroutine(coRoutine);
    }

    public void ParseData(string incData)
    {
        // Field 6 goes through int.Parse, so a record with fewer than seven fields or a
        // non-numeric value there throws. Field 8 goes through TryParse, which on failure leaves
        // expValue at 0 and logs an error.
        string[] splitData = incData.Split('^');

        starValue = int.Parse(splitData[6]);

        if(int.TryParse(splitData[8], out expValue))
        {

        }
        else
        {
            Debug.LogError("Unable to parse map exp value of " + splitData[8]);
        }
    }

    public int getStarValue
    {
        get { return starValue; }
        set { starValue = value; }
    }

    public int getExpValue
    {
        get { return expValue; }
        set { expValue = value; }
    }

    #region getters

    public WorldMap getWorldMap { get { return myMap; } set { myMap = value; } }

    #endregion

    private IEnumerator SpawnNodeIcons(List<PathNode> nodes)
    {
        // Index of the primary node whose spline the following filler icons lie on; each story
        // quest advances it.
        int curMapNode = 0;

        Vector3 defaultVec = new Vector3(0, -200, 0);

        // Clearing the line first keeps its position indices equal to the loop index, so
        // SetPosition(node, ...) always targets the slot just added.
        PathIcons.Instance.getLineRenderer.numPositions = 0;

        for (int node = 0; node < nodes.Count; node++)
        {
            yield return new WaitForSeconds(spawnNodeDelay);

            GameObject nodeIcon = Instantiate(PathIcons.Instance.getNodeObject, transform);
            // Every icon first gets a point on the current spline at its fraction between the
            // surrounding story nodes; story and final quests then snap to their primary node
            // below.
            nodeIcon.transform.position = PathPrimaryNodes[curMapNode].getMySpline.GetPoint(myDistanceTowardsNode(node, nodes));

            AudioManager.Instance.ClickQuestBoard();

            AllPathNodes.Add(nodeIcon.transform);

            switch(nodes[node].myType)
            {
                case NodeType.PathFillerQuest:
                    nodeIcon.GetComponentInChildren<SpriteRenderer>().sprite = PathIcons.Instance.getBasicNodeIcon;
                    break;

                case NodeType.PathStoryQuest:
                    nodeIcon.GetComponentInChildren<SpriteRenderer>().sprite = PathIcons.Instance.getPathNodeIcon;
                    nodeIcon.transform.position = PathPrimaryNodes[curMapNode].transform.position;
                    curMapNode++;
                    break;

                case NodeType.PathFinalQuest:
                    nodeIcon.transform.position = PathPrimaryNodes[PathPrimaryNodes.Count-1].transform.position;
                    nodeIcon.GetComponentInChildren<SpriteRenderer>().sprite = PathIcons.Instance.getFinalPathNode;
                    break;
            }

            PathIcons.Instance.getLineRenderer.numPositions++;
            PathIcons.Instance.getLineRenderer.SetPosition(node, nodeIcon.transform.position);
        }

        yield return new WaitForSeconds(spawnNodeDelay);

        // At location 0 the marker keeps the tavern position from Init; otherwise it jumps to the
        // spawned icon with that index.
        if (GameManager.Instance.getCurPath.getCurrentLocation != 0)
        {
            myCharacter.gameObject.transform.position = AllPathNodes[GameManager.Instance.getCurPath.getCurrentLocation].position;
        }

        myCharacter.gameObject.SetActive(true);

        AdventureUIManager.Instance.StartAdventure();
    }

    #region getters
    public int pathNodeCount { get { return PathPrimaryNodes.Count; } }

    public string getPathID { get { return PathID; } }
    #endregion

    public void CallMovePlayer(int myNode, float distanceAlongPath, float targetDistanceAlongPath)
    {
        myCharacter.MoveToLocation(PathPrimaryNodes[myNode].getMySpline, distanceAlongPath, targetDistanceAlongPath);
    }

    /// <summary>
    /// Returns how far curIndex lies through the span between the previous and the next story or
    /// final node. With [Story, Filler, Filler, Story], index 1 gives 1/3 and index 2 gives 2/3. If
    /// there is no earlier story node, IndexOf(null) gives -1, so the span starts one step before
    /// index 0.
    /// </summary>
    public float myDistanceTowardsNode(int curIndex, List<PathNode> myNodes)
    {
        int nextIndex = myNodes.IndexOf(GetNextPathNode(myNodes, curIndex));
        int previousIndex = myNodes.IndexOf(GetPreviousPathNode(myNodes, curIndex));

        float dif = nextIndex - previousIndex;
        float realDif = curIndex - previousIndex;

        return realDif / dif;
    }

    /// <summary>
    /// Scans past curIndex and returns the first story or final quest after it, or null if none
    /// follows.
    /// </summary>
    public PathNode GetNextPathNode(List<PathNode> myNodes, int curIndex)
    {
        PathNode result = null;

        for(int i = curIndex; i < myNodes.Count; i++)
        {
            if(i != curIndex)
            {
                if(myNodes[i].myType == NodeType.PathFinalQuest || myNodes[i].myType == NodeType.PathStoryQuest)
                {
                    result =  myNodes[i];
                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Keeps overwriting result, so it returns the last story or final quest before curIndex, or
    /// null.
    /// </summary>
    public PathNode GetPreviousPathNode(List<PathNode> myNodes, int curIndex)
    {
        PathNode result = null;

        for(int i = 0; i < curIndex; i++)
        {
            if (myNodes[i].myType == NodeType.PathStoryQuest || myNodes[i].myType == NodeType.PathFinalQuest)
            {
                result = myNodes[i];
            }
        }

        return result;
    }

    public void DisplayFirstNode()
    {
        if(PathPrimaryNodes.Count > 0)
        {
            PathPrimaryNodes[0].DisplayIcon();
        }
    }

    public void HideFirstNode()
    {
        if(PathPrimaryNodes.Count > 0)
        {
            PathPrimaryNodes[0].HideIcon();
        }
    }
}
