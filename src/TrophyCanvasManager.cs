/*
 * Builds the trophy room UI. Awake registers the instance and loads the trophy pool from the
 * trophy file. FillTrophyCase then spawns one UI element per resolvable trophy id in the save,
 * adds shelves when the trophies overflow the screen and displays the first trophy.
 * SetDisplayingTrophy remembers the shown object so that HidePreviousTrophy can hide it later.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class TrophyCanvasManager : MonoBehaviour
{
    private static TrophyCanvasManager _trophyCanvasManager;

    private TrophyPool myTrophyPool;

    [SerializeField]
    private GameObject TrophyUiObject;

    [SerializeField]
    private GameObject shelfUiObject;

    [SerializeField]
    private Transform TrophyParent;

    [SerializeField]
    private RectTransform shelfParent;

    [SerializeField]
    private Transform TrophyMeshLocation;

    [SerializeField]
    private TextMeshProUGUI trophyTitle;

    [SerializeField]
    private TextMeshProUGUI trophyDesc;

    private GameObject currentlyDisplayedObject;

    [SerializeField]
    private int trophiesPerShelf = 4;

    [SerializeField]
    private int shevlesPerScreen = 6;

    private List<int> myTrophyIDList = new List<int>();

    public static TrophyCanvasManager Instance
    {
        get
        {
            if(_trophyCanvasManager == null)
            {
                if(FindObjectOfType<TrophyCanvasManager>() != null)
                {
                    _trophyCanvasManager = FindObjectOfType<TrophyCanvasManager>();
                    return _trophyCanvasManager;
                }
                else
                {
                    Debug.LogError("Something in the scene is looking for the trophy cavnas manager but there isn't one");
                    return null;
                }
            }
            return _trophyCanvasManager;
        }
    }

    /// <summary>
    /// A second manager only logs an error; it is neither destroyed nor registered.
    /// </summary>
    private void Awake()
    {
        if(_trophyCanvasManager == null)
        {
            _trophyCanvasManager = this;
        }
        else if(_trophyCanvasManager != this)
        {
            Debug.LogError("somehow there's two trophy canvas managers in the scene, fix that");
        }

        // The pool is built once per manager from FileManager's trophy data.
        if (myTrophyPool == null)
        {
            myTrophyPool = new TrophyPool(FileManager.getTrophyFile);
        }
    }

    #region getters

    public TrophyPool getPool { get { return myTrophyPool; } }

    public Transform getMeshLocation { get { return TrophyMeshLocation; } }

    #endregion

    public void FillTrophyCase(GameSave mySave)
    {
        List<string> myTrophies = mySave.getTrophyList;

        GameObject newObj = null;

        Trophy newTrophy = null;

        TrophyUiElement firstUiElement = null;

        for(int i = 0; i < myTrophies.Count; i++)
        {
            // When the pool returns null for an id, no UI element is created for it.
            newTrophy = myTrophyPool.getTrophyById(myTrophies[i], true);

            if(newTrophy != null)
            {
                newObj = Instantiate(TrophyUiObject, TrophyParent, false);
                newObj.GetComponent<TrophyUiElement>().Init(newTrophy, this);

                // Only the element for index 0 is kept, so if the first saved id yields no trophy,
                // nothing is displayed at the end.
                if(i == 0)
                {
                    firstUiElement = newObj.GetComponent<TrophyUiElement>();
                }
            }
        }

        myTrophies = mySave.getRandomTrophyList;

        for (int i = 0; i < myTrophies.Count; i++)
        {
            newTrophy = myTrophyPool.getTrophyById(myTrophies[i], false);

            if (newTrophy != null)
            {
                newObj = Instantiate(TrophyUiObject, TrophyParent, false);
                newObj.GetComponent<TrophyUiElement>().Init(newTrophy, this);
            }

        }

        // The counts include ids that produced no element. With 4 per shelf and 6 shelves the
        // screen holds 24: 30 trophies give 6 extra and Mathf.CeilToInt(6 / 4f) = 2 new shelves,
        // while exactly 24 adds none.
        if(mySave.getRandomTrophyList.Count + mySave.getTrophyList.Count >= trophiesPerShelf * shevlesPerScreen) //only add shelves when the trophies overflow the screen
        {
            // Kept as a float so the division below is not truncated before rounding up.
            float extraTrophies = mySave.getRandomTrophyList.Count + mySave.getTrophyList.Count - (trophiesPerShelf * shevlesPerScreen);

            int extraShelves = Mathf.CeilToInt(extraTrophies / trophiesPerShelf);

            for(int i = 0; i < extraShelves; i++)
            {
                Instantiate(shelfUiObject, shelfParent);
            }
        }

        if(firstUiElement != null)
        {
            firstUiElement.DisplayTrophy();
        }
    }

    public void ReturnToWorldSelect()
    {
        GameManager.Instance.SwitchOutOfTrophyRoom();
    }

    /// <summary>
    /// Hides the object last passed to SetDisplayingTrophy, if there is one.
    /// </summary>
    public void HidePreviousTrophy()
    {
        if(currentlyDisplayedObject != null)
        {
            currentlyDisplayedObject.gameObject.SetActive(false);
        }
    }

    public void SetDisplayingTrophy(GameObject newObj, Trophy incTrophy)
    {
        trophyTitle.text = incTrophy.getName;
        trophyDesc.text = incTrophy.getDescription;

        currentlyDisplayedObject = newObj;
        // Stores the object for HidePreviousTrophy and resets its local rotation to identity.
        newObj.transform.localRotation = Quaternion.identity;
    }
}
