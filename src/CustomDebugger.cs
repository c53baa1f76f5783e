/*
 * Routes the game's behaviour messages to Debug.Log and its errors to Debug.LogError through one
 * scene singleton.
 */
using UnityEngine;

/// <summary>
/// Logs the game's behaviour and errors in one place.
/// </summary>
public class CustomDebugger : MonoBehaviour
{
    private static CustomDebugger _customDebugger;

    public static CustomDebugger Instance
    {
        get
        {
            if (_customDebugger == null)
            {
                // Searched only when Awake has not run yet; this is null if the scene holds no
                // active CustomDebugger.
                _customDebugger = FindObjectOfType<CustomDebugger>();
            }
            return _customDebugger;
        }
    }

    private void Awake()
    {
        _customDebugger = this;
    }

    public void DebugBehavior(string behavior)
    {
        Debug.Log(behavior);
    }

    public void DebugError(string error)
    {
        Debug.LogError(error);
    }
}
