/*
 * Lazily located singleton for the trophy scene camera. Awake registers the first instance, and
 * Instance searches the scene when nothing has registered yet, returning null with an error if it
 * finds none.
 */
using UnityEngine;

public class TrophySceneCamera : MonoBehaviour
{
    private static TrophySceneCamera _trophySceneCamera;
    public static TrophySceneCamera Instance
    {
        get
        {
            // This path covers calls that arrive before any instance's Awake has run.
            if (_trophySceneCamera == null)
            {
                if (FindObjectOfType<TrophySceneCamera>() != null)
                {
                    _trophySceneCamera = FindObjectOfType<TrophySceneCamera>();
                    return _trophySceneCamera;
                }
                Debug.LogError("Something in the game is looking for the Trophy Scene Camera but there is not one to be found!");
                return null;
            }
            else
            {
                return _trophySceneCamera;
            }
        }
    }

    private void Awake()
    {
        if (_trophySceneCamera == null)
            _trophySceneCamera = this;
        else if (_trophySceneCamera != this)
            Debug.LogError("Somehow we have two trophy scene cameras, fix that");
    }


    public void ActivateCamera()
    {
        gameObject.SetActive(true);
        // Both the GameObject and the Camera component are switched, so the camera renders even if
        // the component had been disabled on its own.
        gameObject.GetComponent<Camera>().enabled = true;

    }
    public void DeactivateCamera()
    {
        this.gameObject.SetActive(false);
        this.gameObject.GetComponent<Camera>().enabled = false;
    }

}
