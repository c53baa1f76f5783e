/*
 * Marks one primary node of a path and supplies the spline that PathMap places filler icons on and
 * moves the player along.
 */
using UnityEngine;

public class PathMapNode : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer myRenderer;

    [SerializeField]
    private BezierSpline mySpline;

    /// <summary>
    /// Hides the node sprite at start. If no spline is assigned, it falls back to one on the same
    /// GameObject and logs an error if there is none.
    /// </summary>
    private void Awake()
    {
        if(myRenderer != null)
        {
            myRenderer.gameObject.SetActive(false);
        }

        if(mySpline == null)
        {
            if(gameObject.GetComponent<BezierSpline>() != null)
            {
                mySpline = gameObject.GetComponent<BezierSpline>();
            }
            else
            {
                Debug.LogError(transform.name + " doesn't have a BezierSpline attached to it, so characters aren't going to move down paths properly");
            }
        }
    }

    #region getters

    public BezierSpline getMySpline { get { return mySpline; } }

    #endregion

    public void DisplayIcon()
    {
    }

    public void HideIcon()
    {
    }
}
