/*
 * Walks the map character along a Bezier spline and then starts the adventure. MoveToLocation runs
 * a coroutine that places the character at the start percentage and plays the walk sound. Each
 * fixed update it then advances the position by moveSpeed along the spline until it passes the
 * target. Finally it calls AdventureUIManager.StartAdventure. Instance returns the object
 * registered in Awake, or searches the scene if none is registered.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MapCharacter : MonoBehaviour
{
    static MapCharacter _mapCharacter;

    [SerializeField]
    float moveSpeed = .01f;


    #region Getters
    public static MapCharacter Instance
    {
        get
        {
            if (_mapCharacter == null)
            {
                if (FindObjectOfType<MapCharacter>() != null)
                {

                    _mapCharacter = FindObjectOfType<MapCharacter>();
                    return _mapCharacter;
                }

                else
                {
                    return null;
                }
            }

            return _mapCharacter;
        }
    }
    #endregion Getters


    #region Unity Calls

    void Awake()
    {
        _mapCharacter = gameObject.GetComponent<MapCharacter>();
    }
    #endregion Unity Calls

    #region Public Functions
    public void MoveToLocation(BezierSpline mySpline, float startPercentage, float targetPercentage)
    {
        StartCoroutine(MoveCharacter(mySpline, startPercentage, targetPercentage));
    }

    #endregion Public Functions 

    #region Private Functions

    IEnumerator MoveCharacter(BezierSpline mySpline, float startPercentage, float targetPercentage)
    {
        transform.position = mySpline.GetPoint(startPercentage);

        float currentPos = startPercentage;

        AudioManager.Instance.Walk();

        // With the default step of .01, moving from 0.2 to 0.5 takes about 30 fixed updates, and
        // the last position set sits just short of 0.5. A target at or below the start skips the
        // loop and starts the adventure at once.
        while (currentPos < targetPercentage)
        {
            transform.position = mySpline.GetPoint(currentPos);

            currentPos += moveSpeed;

            yield return new WaitForFixedUpdate();
        }

        AdventureUIManager.Instance.StartAdventure();
    }

    #endregion Private Functions
}
