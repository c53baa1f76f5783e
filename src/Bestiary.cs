/*
 * Singleton UI panel that lists the traits from the trait pool as buttons, unlocked ones first and
 * then locked ones, and shows the details of one chosen trait. Init must run before the panel is
 * used. It takes the save and game manager, pulls the per-trait data dictionary from the save, and
 * creates or reuses one TraitButton per trait that has data. Each button calls back into
 * ChooseTrait, which fills the detail texts and resolves interaction partners through that same
 * dictionary. togglePanel shows or hides the panel and moves the scroll bar to the top when it
 * opens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
public class Bestiary : MonoBehaviour
{
    /// <summary>
    /// Backing field for Instance, set by the first Awake or by the first lookup through Instance.
    /// </summary>
    private static Bestiary _bestiary;
    #region resource references
    private GameManager myGm;
    private GameSave mySave;
    [SerializeField]
    private GameObject activationButton;
    [SerializeField]
    private GameObject traitButtonPrefab;
    [SerializeField]
    private Transform TraitButtonParent;
    [SerializeField]
    private TextMeshProUGUI traitShorthand;
    [SerializeField]
    private TextMeshProUGUI traitMed;
    [SerializeField]
    private TextMeshProUGUI traitLong;
    [SerializeField]
    private TextMeshProUGUI questsCompletedWith;
    [SerializeField]
    private TextMeshProUGUI positiveInteractions;
    [SerializeField]
    private TextMeshProUGUI negativeInteractions;
    [SerializeField]
    private TextMeshProUGUI traitsUnlocked;
    [SerializeField]
    private GameObject primaryPanel;
    [SerializeField]
    private Scrollbar mySlider;
    #endregion
    /// <summary>
    /// Buttons created so far, kept across Init calls so a later Init reuses them instead of
    /// instantiating new ones.
    /// </summary>
    private List<GameObject> myButtons = new List<GameObject>();
    /// <summary>
    /// Trait ID to TraitData. Init replaces it with the save's dictionary, and ChooseTrait uses it
    /// to turn interaction partner IDs into names.
    /// </summary>
    private Dictionary<int, TraitData> myData = new Dictionary<int, TraitData>();
    #region accessors
    public static Bestiary Instance
    {
        get
        {
            // With nothing registered yet, the scene is searched. If no Bestiary exists, an error
            // is logged and null is returned.
            if (_bestiary == null)
            {
                if (FindObjectOfType<Bestiary>() != null)
                {
                    _bestiary = FindObjectOfType<Bestiary>();
                    return _bestiary;
                }
                else
                {
                    Debug.LogError("Something in the scene is looking for the Bestiary but it cannot be found");
                    return null;
                }

            }
            else
            {
                return _bestiary;
            }
        }
    }
    public Dictionary<int,TraitData> getTraitData
    {
        get
        {
            return myData;
        }
    }
    #endregion
    private void Awake()
    {
        // The first instance becomes the singleton and survives scene loads. Any later copy
        // destroys its own GameObject, so one stays.
        if (_bestiary == null)
        {

            _bestiary = this;

            DontDestroyOnLoad(this.gameObject);

        }
        else
        {
            Destroy(this.gameObject);
        }
    }
    public void Init(GameSave incSave, GameManager gm)
    {
        mySave = incSave;
        myGm = gm;
        activationButton.gameObject.SetActive(true);
        // This is the same dictionary object the save holds, so statistics updated through the
        // save show up on the next ChooseTrait.
        myData = mySave.getTraitSaveData(gm).getTraitdata;
        List<Trait> tempTraitList = new List<Trait>();
        // Unlocked traits come first and locked ones after, and buttons are created in that order.
        tempTraitList.AddRange(gm.getCharacterManager.getTraitPool.getTraits);
        tempTraitList.AddRange(gm.getCharacterManager.getTraitPool.getLockedTraits);
        for (int i = 0; i < tempTraitList.Count; i++)
        {
            TraitData tempData = null;
            // Traits with no entry in the dictionary get no button, only an error log.
            if(myData.TryGetValue(tempTraitList[i].getID,out tempData))
            {
                // A trait counts as unlocked once the save's level reaches its requirement. For
                // example, a requirement of 5 is unlocked at level 5 but not at level 4.
                bool isUnlocked = tempData.getLevelReq <= myGm.getSave.getCurLevel;
                // Positions past the current button count get a new button. Positions already
                // covered reinitialise the existing button with the new data.
                if (i >= myButtons.Count)
                {
                    GameObject tempbutton = Instantiate(traitButtonPrefab);
                    // SetParent keeps the world transform here, so scale, rotation and z are reset
                    // afterwards to keep the button undistorted inside the parent.
                    tempbutton.transform.SetParent(TraitButtonParent);
                    tempbutton.gameObject.GetComponent<TraitButton>().Init(tempData, this, isUnlocked);
                    tempbutton.transform.localScale = Vector3.one;
                    tempbutton.transform.localRotation = Quaternion.identity;
                    tempbutton.transform.localPosition = new Vector3(tempbutton.transform.localPosition.x, tempbutton.transform.localPosition.y, 0);
                    myButtons.Add(tempbutton);
                }
                else if (myButtons.Count != 0)
                {
                    myButtons[i].GetComponent<TraitButton>().Init(tempData, this, isUnlocked);
                }
            }
            else
            {
                Debug.LogError("Unable to find trait data for trait " + tempTraitList[i].getID);
            }
        }
        // Shows the first button's trait so the detail area is filled as soon as Init finishes.
        ChooseTrait(myButtons[0].gameObject.GetComponent<TraitButton>().getTraitData);
    }
    /// <summary>
    /// Waits one fixed-update step, then sets the scroll bar to 1, its top end, after the panel has
    /// been activated.
    /// </summary>
    IEnumerator setScrollBar()
    {
        yield return new WaitForFixedUpdate();
        mySlider.value = 1;
    }
    /// <summary>
    /// Fills the detail texts for one trait. Each interaction list gets one line per possible
    /// interaction: the first lines name partners already met, in the order they were met, and the
    /// rest show ???. For example, 3 possible and 1 met gives the partner's shorthand followed by
    /// two ??? lines.
    /// </summary>
    public void ChooseTrait(TraitData incData)
    {
        traitShorthand.text = incData.getShortHandDesc;
        traitMed.text = incData.getBonusDesc;
        // The long text field shows the trait's name.
        traitLong.text = incData.getTrait.getName;
        questsCompletedWith.text = incData.getTimesUsed.ToString();
        string posText = string.Empty;
        int curID = 0;
        TraitData tempData = null;
        for(int i = 0; i < incData.getTotalPositive.Count;i++)
        {
            if (i < incData.getPositivesUnlocked.Count)
            {
                // The interaction ID is the partner trait's ID and is resolved through the same
                // dictionary. A missing ID is logged and adds no line for that slot.
                curID =incData.getPositivesUnlocked[i].getInteractionID;
                if (myData.TryGetValue(curID, out tempData))
                {
                    posText = posText + tempData.getShortHandDesc + System.Environment.NewLine;

                }
                else
                {
                    Debug.LogError("Unable to find trait with ID of " + curID);
                }
            }
            else
            {
                posText = posText + "???" + System.Environment.NewLine;
            }
        }
        string negText = string.Empty;
        for (int i = 0; i < incData.getTotalNegative.Count; i++)
        {
            if (i < incData.getNegativeUnlocked.Count)
            {
                curID = incData.getNegativeUnlocked[i].getInteractionID;
                if (myData.TryGetValue(curID, out tempData))
                {
                    negText = negText + tempData.getShortHandDesc + System.Environment.NewLine;

                }
                else
                {
                    Debug.LogError("Unable to find trait with ID of " + curID);
                }
            }
            else
            {
                negText = negText + "???" + System.Environment.NewLine;
            }
        }
        positiveInteractions.text = posText;
        negativeInteractions.text = negText;
    }
    public void togglePanel()
    {
        // Flips visibility based on the panel's current hierarchy state. The scroll bar is reset
        // only when the panel ends up active.
        primaryPanel.gameObject.SetActive(!primaryPanel.activeInHierarchy);
        if(primaryPanel.activeInHierarchy)
        {
            // The coroutine is started by name, so this string must match the method name.
            StartCoroutine("setScrollBar");
        }
    }
}
