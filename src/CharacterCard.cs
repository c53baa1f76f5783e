/*
 * Fills one Character profile card. DisplayCharacterTruth writes the name with class, power, cost,
 * race, alignment, trait, likes and dislikes, fetches the selfie and colors images by class.
 * DisplayCharacterLiar first draws the truth, then overwrites each field for which the character
 * has a liar value. The remaining methods tint the background for selection, toggle the invited
 * and match images, and play a particle burst. ResetData blanks everything and hides the card so
 * it can be used again. The trait texts, background, invited image and particle system are
 * null-checked; the other references must be assigned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CharacterCard : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI CharacterName;
    [SerializeField]
    private TextMeshProUGUI CharacterPowerLevel;
    [SerializeField]
    private TextMeshProUGUI CharacterCost;
    [SerializeField]
    private TextMeshProUGUI CharacterClass;
    [SerializeField]
    private TextMeshProUGUI CharacterRace;
    [SerializeField]
    private TextMeshProUGUI CharacterAlignment;
    [SerializeField]
    private TextMeshProUGUI CharacterTrait;
    [SerializeField]
    private TextMeshProUGUI CharacterTraitShortHand;
    [SerializeField]
    private TextMeshProUGUI CharacterLikes;
    [SerializeField]
    private TextMeshProUGUI CharacterDislikes;
    [SerializeField]
    private Image cursorBackground;
    [SerializeField]
    private Image invitedImage;
    [SerializeField]
    private Image isMatch;

    [SerializeField]
    private Image profileImage;

    /// <summary>
    /// Every image in these lists is tinted with the class's primary or secondary color while a
    /// character is shown, and turned gray by ResetData.
    /// </summary>
    [SerializeField]
    private List<Image> ImagesToBeColoredPrimary = new List<Image>();
    [SerializeField]
    private List<Image> ImagesToBeColoredSecondary = new List<Image>();

    /// <summary>
    /// Set true whenever a character is displayed and false only by ResetData.
    /// </summary>
    private bool displayingInformation;

    [SerializeField]
    private ParticleSystem myParticleSystem;

    Character myCharacter;

    public bool isDisplayingInfo
    {
        get
        {
            return displayingInformation;
        }
    }

    //this is called in the BonusCharacterPanel, TavernSwipingPanel, and SwipingCardHolder to display the character truth
    public void DisplayCharacterTruth(Character charToDisplay, int tier, bool isFriend = false)//called right after card is spawned in SwipingCardHolder
    {
        // Likes and dislikes below are appended to whatever the text fields already hold, so those
        // fields must be empty before this runs, as ResetData leaves them.
        DeSelectCard();

        myCharacter = charToDisplay;

        // The selfie is picked from the GameManager pool by race, image index and gender; the liar
        // view repeats this with the liar race and liar image index.
        profileImage.sprite = GameManager.Instance.getPool.getSelfieById(charToDisplay.getRace, charToDisplay.getTempImageIndex, charToDisplay.getGender);

        for(int i = 0; i < ImagesToBeColoredPrimary.Count; i++)
        {
            ImagesToBeColoredPrimary[i].color = ColorLibrary.GetColorLibrary.GetPrimaryColor(charToDisplay.getClass.getIdentifier);
        }

        for (int i = 0; i < ImagesToBeColoredSecondary.Count; i++)
        {
            ImagesToBeColoredSecondary[i].color = ColorLibrary.GetColorLibrary.GetSecondaryColor(charToDisplay.getClass.getIdentifier);
        }

        gameObject.SetActive(true);
        displayingInformation = true;
        string name = charToDisplay.getName + " the " + charToDisplay.getClass.getIdentifier;
        // Removes any line break carried in by the name or class identifier so the title stays on
        // one line.
        if (name.Contains(System.Environment.NewLine))
        {
            name = name.Replace(System.Environment.NewLine, string.Empty);
        }
        CharacterName.text = name;


        if(isFriend)
        {
            CharacterPowerLevel.text = charToDisplay.getCharacterPowerFriend.ToString();
            CharacterCost.text = charToDisplay.getCharacterCost(tier).ToString();

            // For a friend, the power text turns green when the tavern has any bonus-character
            // upgrades; otherwise its color is left unchanged.
            if (GameManager.Instance.getTavern.getBonusCharacterUpgrades != 0)
            {
                CharacterPowerLevel.color = Color.green;
            }
        }
        else
        {
            CharacterPowerLevel.text = charToDisplay.getCharacterPower(tier).ToString();
            CharacterCost.text = charToDisplay.getCharacterCost(tier).ToString();
            CharacterPowerLevel.color = Color.white;
        }
        

        CharacterAlignment.text = charToDisplay.getAlignment.getIdentifier;
        CharacterRace.text = charToDisplay.getRace.getIdentifier;
        
        if (CharacterTrait != null)
        {
            CharacterTrait.text = charToDisplay.getChracterTrait;
        }

        if (CharacterTraitShortHand != null)
        {
            TraitData traitData = null;

            // The short trait description comes from the Bestiary by trait ID; a missing entry
            // shows "ERROR" so the gap is visible on the card.
            if (Bestiary.Instance.getTraitData.TryGetValue(charToDisplay.getTrait.getID, out traitData))
            {
                CharacterTraitShortHand.text = traitData.getShortHandDesc;
            }
            else
            {
                CharacterTraitShortHand.text = "ERROR";
            }
        }

        // A line break goes between entries but not after the last one; for example, likes [A, B,
        // C] give "A", "B" and "C" on three lines.
        for (int i = 0; i < charToDisplay.getLikes.Count; i++)
        {
            CharacterLikes.text += charToDisplay.getLikes[i].getPrefTarget;

            if(i != (charToDisplay.getLikes.Count -1))
            {
                CharacterLikes.text += System.Environment.NewLine;
            }
        }
        CharacterLikes.text.TrimEnd(System.Environment.NewLine.ToCharArray());
        for (int i = 0; i < charToDisplay.getDislikes.Count; i++)
        {
            CharacterDislikes.text += charToDisplay.getDislikes[i].getPrefTarget;

            if (i != (charToDisplay.getDislikes.Count - 1))
            {
                CharacterDislikes.text += System.Environment.NewLine;
            }
        }
    }

    public void DisplayCharacterLiar(Character charToDisplay, int tier)
    {
        DeSelectCard();

        myCharacter = charToDisplay;

        gameObject.SetActive(true);
        displayingInformation = true;

        // Draws the full truth first, so every field that has no liar value keeps its real value.
        DisplayCharacterTruth(charToDisplay, tier);

        if (myCharacter.getLiarClass != null)
        {
            for (int i = 0; i < ImagesToBeColoredPrimary.Count; i++)
            {
                ImagesToBeColoredPrimary[i].color = ColorLibrary.GetColorLibrary.GetPrimaryColor(charToDisplay.getLiarClass.getIdentifier);
            }

            for (int i = 0; i < ImagesToBeColoredSecondary.Count; i++)
            {
                ImagesToBeColoredSecondary[i].color = ColorLibrary.GetColorLibrary.GetSecondaryColor(charToDisplay.getLiarClass.getIdentifier);
            }

            CharacterName.text = charToDisplay.getName + " the " + charToDisplay.getLiarClass.getIdentifier;
        }
        // A liar power level of zero or less means the power is not a lie, so the real value
        // written by DisplayCharacterTruth stays.
        if (charToDisplay.getLiarPowerLevel(tier) > 0)
        {
            CharacterPowerLevel.text = charToDisplay.getLiarPowerLevel(tier).ToString();
        }
        if (charToDisplay.getLiarClass != null)
        {
            CharacterName.text = charToDisplay.getName + " the " + charToDisplay.getLiarClass.getIdentifier;
        }
        if (charToDisplay.getLiarAlignment != null)
        {
            CharacterAlignment.text = charToDisplay.getLiarAlignment.getIdentifier;
        }
        if (charToDisplay.getLiarRace != null)
        {
            CharacterRace.text = charToDisplay.getLiarRace.getIdentifier;
            // A lie about race also changes the selfie, using the liar image index, so the picture
            // matches the claimed race.
            profileImage.sprite = GameManager.Instance.getPool.getSelfieById(charToDisplay.getLiarRace, charToDisplay.getLiarImageIndex, charToDisplay.getGender);
        }
        if (charToDisplay.getLiarLike != null)
        {
            // Cleared and rebuilt because DisplayCharacterTruth has already filled it. Only the
            // entry at getLikeToReplace is swapped; for example, likes [A, B, C] with index 1 and
            // liar like X read "A", "X" and "C" on three lines.
            CharacterLikes.text = string.Empty;
            for (int i = 0; i < charToDisplay.getLikes.Count; i++)
            {
                if (i == charToDisplay.getLikeToReplace)
                {
                    CharacterLikes.text += charToDisplay.getLiarLike.getPrefTarget;
                    if (i != (charToDisplay.getLikes.Count - 1))
                    {
                        CharacterLikes.text += System.Environment.NewLine;
                    }
                }
                else
                {
                    CharacterLikes.text += charToDisplay.getLikes[i].getPrefTarget;
                    if (i != (charToDisplay.getLikes.Count - 1))
                    {
                        CharacterLikes.text += System.Environment.NewLine;
                    }
                }
            }
        }
        if (charToDisplay.getLiarDislike != null)
        {
            // Rebuilt in the same way as the likes, swapping only the entry at
            // getDislikeToReplace.
            CharacterDislikes.text = string.Empty;
            for (int i = 0; i < charToDisplay.getDislikes.Count; i++)
            {
                if (i == charToDisplay.getDislikeToReplace)
                {
                    CharacterDislikes.text += charToDisplay.getLiarDislike.getPrefTarget;
                    if (i != (charToDisplay.getDislikes.Count - 1))
                    {
                        CharacterDislikes.text += System.Environment.NewLine;
                    }
                }
                else
                {
                    CharacterDislikes.text += charToDisplay.getDislikes[i].getPrefTarget;
                    if (i != (charToDisplay.getDislikes.Count - 1))
                    {
                        CharacterDislikes.text += System.Environment.NewLine;
                    }
                }
            }
        }
        if (charToDisplay.getLiarTrait != null)
        {
            if (CharacterTrait != null)
            {
                // The liar trait's name is shown here, while the truth view uses the character's
                // own trait text.
                CharacterTrait.text = charToDisplay.getLiarTrait.getName;
            }
            if (CharacterTraitShortHand != null)
            {
                TraitData traitData = null;

                if (Bestiary.Instance.getTraitData.TryGetValue(charToDisplay.getLiarTrait.getID, out traitData))
                {
                    CharacterTraitShortHand.text = traitData.getShortHandDesc;
                }
                else
                {
                    CharacterTraitShortHand.text = "ERROR";
                }
            }
        }
    }
    
    public void SelectCard()
    {
        if (cursorBackground != null)
        {
            // Requires a ColorLibrary to be available; a card without a background logs an error
            // instead of throwing.
            cursorBackground.color = ColorLibrary.GetColorLibrary.SelectedColor;
        }
        else
        {
            Debug.LogError("something is trying to set a color of a character card background, but the card does not have a background set");
        }
    }

    public void DeSelectCard()
    {
        if (cursorBackground != null)
        {
            cursorBackground.color = ColorLibrary.GetColorLibrary.DeselectedColor;
        }
    }
    //called in CharacterSwipingPanel
    public void InviteCharacter()
    {
        if (invitedImage != null)
        {
            invitedImage.gameObject.SetActive(true);
        }
    }

    public void UnInviteCharacter()
    {
        if (invitedImage != null)
        {
            invitedImage.gameObject.SetActive(false);
        }
    }

    public void DisplayMatch(bool matchValue)
    {
        if (isMatch != null)
        {
            // The isMatch image is hidden when matchValue is true and shown when it is false.
            if (matchValue)
            {
                isMatch.gameObject.SetActive(false);
            }
            else
            {
                isMatch.gameObject.SetActive(true);
            }

        }
        else
        {
            Debug.LogError("Something is trying to make a character card display if they are a match, but there is not a UI element set");
        }
    }

    public void TempPlayParticleEffet(Color colorToPlay)
    {
        if (myParticleSystem != null)
        {
            // The main module is a struct view onto the particle system, so setting startColor on
            // this copy still changes the system before Play.
            var main = myParticleSystem.main;
            main.startColor = colorToPlay;
            myParticleSystem.Play();
        }
    }

    public void ResetData()
    {
        profileImage.sprite = null;
        myCharacter = null;
        displayingInformation = false;
        CharacterName.text = string.Empty;
        CharacterAlignment.text = string.Empty;
        CharacterPowerLevel.text = string.Empty;
        CharacterCost.text = string.Empty;
        // CharacterClass is written only here, but it is still dereferenced, so it must be
        // assigned even though the display methods leave it alone.
        CharacterClass.text = string.Empty;
        CharacterRace.text = string.Empty;
        if (CharacterTrait != null)
        {
            CharacterTrait.text = string.Empty;
        }
        if (CharacterTraitShortHand != null)
        {
            CharacterTraitShortHand.text = string.Empty;
        }
        CharacterLikes.text = string.Empty;
        CharacterDislikes.text = string.Empty;

        UnInviteCharacter();

        if (cursorBackground != null)
            cursorBackground.color = ColorLibrary.GetColorLibrary.DeselectedColor;

        for (int i = 0; i < ImagesToBeColoredPrimary.Count; i++)
        {
            ImagesToBeColoredPrimary[i].color = Color.gray;
        }

        for (int i = 0; i < ImagesToBeColoredSecondary.Count; i++)
        {
            ImagesToBeColoredSecondary[i].color = Color.gray;
        }

        // Hiding the card comes last, after every field is blanked, so the next display call
        // starts from an empty card.
        gameObject.SetActive(false);
    }
}
