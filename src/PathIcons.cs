/*
 * Holds the node sprites for each quest type, the node and player prefabs, and the line renderer
 * that PathMap reads while drawing a path through its spawned nodes. Other code reaches it through
 * Instance.
 */
using UnityEngine;
using TMPro;

public class PathIcons : MonoBehaviour
{
    [SerializeField]
    private Sprite randomNode;
    [SerializeField]
    private Sprite pathNode;
    [SerializeField]
    private Sprite pathFinalNode;

    [SerializeField]
    private GameObject nodeIcon;

    [SerializeField]
    private GameObject playerIcon;

    [SerializeField]
    private LineRenderer myPathLine;

    private static PathIcons _pathIcons;

    /// <summary>
    /// Finds and caches the scene's PathIcons on first use; if none exists it logs an error and
    /// returns null.
    /// </summary>
    public static PathIcons Instance
    {
        get
        {
            if(_pathIcons == null)
            {
                if(FindObjectOfType<PathIcons>() != null)
                {
                    _pathIcons = FindObjectOfType<PathIcons>();

                    return _pathIcons;
                }
                else
                {
                    Debug.LogError("Something in the scene is looking for the PathIcons object but it cannot be found");
                    return null;
                }
            }
            return _pathIcons;
        }
    }

    private void Awake()
    {
        // Caches this component so later reads of Instance skip the scene search.
        _pathIcons = gameObject.GetComponent<PathIcons>();
    }

    #region getters


    public LineRenderer getLineRenderer { get { return myPathLine; } }

    public Sprite getBasicNodeIcon { get { return randomNode; } }

    public Sprite getPathNodeIcon { get { return pathNode; } }

    public Sprite getFinalPathNode { get { return pathFinalNode; } }

    public GameObject getNodeObject { get { return nodeIcon; } }

    public GameObject getPlayerObject { get { return playerIcon; } }

    #endregion
}
