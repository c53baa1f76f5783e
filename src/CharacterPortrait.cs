/*
 * Sets a UI image either to a character's selfie, fetched from the shared image pool by race,
 * gender and index, or to any given sprite.
 */
using UnityEngine;
using DragonTavern.SaveData;
using UnityEngine.UI;


public class CharacterPortrait : MonoBehaviour
{
    [SerializeField]
    private Image myPortrait;

    public void Init(Character requestingCharacter, int characterIndex)
    {
        
        myPortrait.sprite = GameManager.Instance.getPool.getSelfieById(requestingCharacter.getRace, characterIndex, requestingCharacter.getGender);
    }

    public void DisplayForkIcon(Sprite mySprite)
    {
        myPortrait.sprite = mySprite;
    }

}
