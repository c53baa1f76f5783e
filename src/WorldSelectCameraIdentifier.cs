/*
 * Lazily located singleton marking the world select camera. Awake registers the first instance,
 * and Instance searches the scene when nothing is registered, returning null with an error if none
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldSelectCameraIdentifier : MonoBehaviour
{
    private static WorldSelectCameraIdentifier _worldSelectCamera;
    public static WorldSelectCameraIdentifier Instance
    {
        get
        {
            if (_worldSelectCamera == null)
            {
                if (FindObjectOfType<WorldSelectCameraIdentifier>() != null)
                {
                    _worldSelectCamera = FindObjectOfType<WorldSelectCameraIdentifier>();

                    return _worldSelectCamera;
                }
                Debug.LogError("Something in the scene is looking for the world select camera but it has not been set");
                return null;
            }
            else
            {
                return _worldSelectCamera;
            }

        }
    }


    private void Awake()
    {
        // A second instance only logs an error and stays in the scene, and the first one remains
        // registered.
        if (_worldSelectCamera == null)
            _worldSelectCamera = this;
        else if (_worldSelectCamera != this)
            Debug.LogError("For some reason there's two world select cameras in the scene, fix that");
    }
    public void ActivateCamera()
    {
        // Unlike the trophy scene camera, only the GameObject is toggled, and the Camera
        // component's enabled state is left as it is.
        gameObject.SetActive(true);
    }

   
    public void DeactivateCamera()
    {
        gameObject.SetActive(false);
    }
}
