/*
 * List entry for one trait in the Bestiary. Init fills its labels either with the trait's
 * shorthand and interaction progress or, for a locked trait, with the level that unlocks it.
 * Clicking calls back into the Bestiary only when the trait is unlocked.
 */
using UnityEngine;
using TMPro;
public class TraitButton : MonoBehaviour
{
    #region resource references
    private TraitData myData;
    private Bestiary myBestiary;
    private bool unlocked;
    [SerializeField]
    private TextMeshProUGUI traitShortHandName;
    [SerializeField]
    private TextMeshProUGUI traitUnlockedProgress;
    #endregion
    public void Init(TraitData incdata,Bestiary incBestiary,bool isUnlocked)
    {
        unlocked = isUnlocked;
        // The data and the Bestiary are stored only for unlocked traits. A locked button keeps
        // whatever an earlier Init stored, or null.
        if(isUnlocked)
        {
            myData = incdata;
            myBestiary = incBestiary;
            traitShortHandName.text = incdata.getShortHandDesc;
            // Progress compares interactions met with all possible ones. For example, 2 positive
            // and 1 negative met out of 3 positive and 2 negative shows 3/5.
            int maxInteractions = incdata.getTotalNegative.Count + incdata.getTotalPositive.Count;
            int unlockedInteractions = incdata.getPositivesUnlocked.Count + incdata.getNegativeUnlocked.Count;
            traitUnlockedProgress.text = unlockedInteractions + "/" + maxInteractions;
        }
        else
        {
            traitShortHandName.text = "Unlocked At Level " + incdata.getLevelReq;
            traitUnlockedProgress.text = string.Empty;
        }

    }
    public void SelectButton()
    {
        if(unlocked)
        myBestiary.ChooseTrait(myData);
    }
    public TraitData getTraitData
    {
        get
        {
            return myData;
        }
    }
    
}
