/*
 * Marks the tavern GameObject so other code can find it through Instance; PathMap uses its
 * position as the spawn point for the player marker. Awake registers the first instance and
 * destroys the GameObject of any later duplicate.
 */
using UnityEngine;

public class TavernIdentifier : MonoBehaviour
{
    private static TavernIdentifier _tavernIdentifier;

    /// <summary>
    /// Finds and caches the instance on first use; if none exists it logs an error and returns
    /// null.
    /// </summary>
    public static TavernIdentifier Instance
    {
        get
        {
            if (_tavernIdentifier == null)
            {
                if(FindObjectOfType<TavernIdentifier>() != null)
                {
                    _tavernIdentifier = FindObjectOfType<TavernIdentifier>();

                    return _tavernIdentifier;
                }
                else
                {
                    Debug.LogError("Something in the scene is looking for the tavern gameobject but it has not been set to anything");
                    return null;
                }
            }
            return _tavernIdentifier;
        }
    }

    private void Awake()
    {
        if(_tavernIdentifier == null)
        {
            _tavernIdentifier = gameObject.GetComponent<TavernIdentifier>();
        }
        else
        {
            Debug.LogError("For some reason you have the tavern Identifier on two gameobjects, please remove at least one of them. Deleting : " + transform.name);
            Destroy(gameObject);
        }
    }
}
