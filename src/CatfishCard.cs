/*
 * Controls an overlay card that reveals what a lying Character hides. DisplayLiarStats shows the
 * overlay and writes one line for each attribute that has a liar value, using the character's real
 * value for that attribute. ResetCard hides the overlay and clears the text so the card can be
 * reused.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;


public class CatfishCard : MonoBehaviour {
    //this script is responsible for holding one of the content cards that display content on and off
    [SerializeField]
    private TextMeshProUGUI DisplayText;

    [SerializeField]
    private GameObject Overlay;
   

    public bool isOverlayActive
    {
        get
        {
            // Uses activeInHierarchy, so this reports false while a parent is inactive even if the
            // overlay itself was switched on.
            return Overlay.activeInHierarchy;
        }
    }

    public void ResetCard()
    {
        Overlay.gameObject.SetActive(false);
        DisplayText.text = string.Empty;
    }

    public void DisplayLiarStats(Character liarCharacter, int tier)
    {
        Overlay.gameObject.SetActive(true);

        string BuildingString = string.Empty;

        if(liarCharacter.getLiarClass != null)
        {
            BuildingString += "Real Class is " + liarCharacter.getClass.getIdentifier + System.Environment.NewLine;
        }
        if(liarCharacter.getLiarAlignment != null)
            {
            BuildingString += "Real House is " + liarCharacter.getAlignment.getIdentifier + System.Environment.NewLine;
        }
        if (liarCharacter.getLiarRace != null)
        {
            BuildingString += "Real Race is " + liarCharacter.getRace.getIdentifier + System.Environment.NewLine;
        }
        if(liarCharacter.getLiarLike != null)
            BuildingString += "Actually Likes " + liarCharacter.getLikes[liarCharacter.getLikeToReplace].getPrefTarget + System.Environment.NewLine;
        if(liarCharacter.getLiarDislike != null)
            BuildingString += "Actually Dislikes " + liarCharacter.getDislikes[liarCharacter.getDislikeToReplace].getPrefTarget + System.Environment.NewLine;
        
        if(liarCharacter.getLiarTrait != null)
        {
            BuildingString += "Different Trait!" + System.Environment.NewLine;
        }
        // A liar power level of zero or less means the power is not a lie, so no line is added.
        if(liarCharacter.getLiarPowerLevel(tier)>0)
        {
            BuildingString += "Power Level is actually " + liarCharacter.getCharacterPower(tier) + System.Environment.NewLine;
        }
        // Removes the trailing line break from the last entry. When nothing is a lie, the text
        // stays empty but the overlay is still shown.
        BuildingString = BuildingString.TrimEnd();
        DisplayText.text = BuildingString;
    }
}
