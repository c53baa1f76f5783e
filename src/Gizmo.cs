using UnityEngine;

/// <summary>
/// One handle of InGameCamera's move gizmo: the world axis that dragging it moves the selection
/// along.
/// </summary>
public class Gizmo : MonoBehaviour
{
    [SerializeField]
    private Vector3 axis = Vector3.right;

    public Vector3 GetAxis
    {
        get { return axis; }
    }
}
