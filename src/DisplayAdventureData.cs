/*
 * Fills four text labels with an adventure's results: morale from likes and dislikes, morale from
 * encounters, morale from trait interactions, and the gold change. Init reads each value from the
 * passed AdventureData once and turns on auto-sizing so each label fits its number. Nothing
 * refreshes the labels afterward, so Init has to be called again for new data.
 */
using Common;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DisplayAdventureData : MonoBehaviour
{

    #region Inspector Variables
    [SerializeField]
    TextMeshProUGUI moraleFromPref;

    [SerializeField]
    TextMeshProUGUI moraleFromTrait;

    [SerializeField]
    TextMeshProUGUI moraleFromEncounters;

    [SerializeField]
    TextMeshProUGUI goldShift;
    #endregion InspectorVariables

    public void Init(AdventureData myData)
    {
        moraleFromPref.enableAutoSizing = true;
        moraleFromPref.text = "Morale gained from Likes/Dislikes: " + myData.getMoraleFromPref.ToString();

        moraleFromEncounters.enableAutoSizing = true;
        moraleFromEncounters.text = "Morale gained from Encounters: " + myData.getMoraleFromEncoutners.ToString();

        moraleFromTrait.enableAutoSizing = true;
        moraleFromTrait.text = "Morale gained from Trait Interactions " + myData.getMoraleFromTraits.ToString();

        goldShift.enableAutoSizing = true;
        goldShift.text = "Gold Change: " + myData.getGoldDelta.ToString();
    }

}
