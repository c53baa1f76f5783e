using UnityEngine;

/// <summary>
/// Logs the game's behaviour and errors in one place. Callers never null-check Instance, so one is
/// made when the scene has none.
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
                _customDebugger = FindObjectOfType<CustomDebugger>();
                if (_customDebugger == null)
                {
                    _customDebugger = new GameObject().AddComponent<CustomDebugger>();
                }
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
