/*
 * Holds inspector-set colors for six character classes plus selection, tweet and interaction
 * colors, along with pools of positive and negative emoji sprites. Other scripts reach it through
 * GetColorLibrary, look up colors by class name, and draw a random sprite or the emoji missile
 * object.
 */
using System.Collections.Generic;
using UnityEngine;


public class ColorLibrary : MonoBehaviour
{
    public Color MerchantPrimary;
    public Color MerchantSecondary;

    public Color SquirePrimary;
    public Color SquireSecondary;

    public Color BardPrimary;
    public Color BardSecondary;

    public Color StewardPrimary;
    public Color StewardSecondary;

    public Color FriarPrimary;
    public Color FriarSecondary;

    public Color RebelPrimary;
    public Color RebelSecondary;

    public Color SelectedColor;
    public Color DeselectedColor;

    public Color SentTweetColor;
    public Color GoodInteractionColor;
    public Color BadInteractionColor;

    public List<Sprite> positiveSprites = new List<Sprite>();
    public List<Sprite> negativeSprites = new List<Sprite>();

    [SerializeField]
    GameObject emojiMissle;
    /// <summary>
    /// Cache set in Awake. The getter searches the scene only while this is still null, and logs an
    /// error and returns null if no library exists.
    /// </summary>
    static ColorLibrary myLibrary;
    public static ColorLibrary GetColorLibrary
    {
        get {

            if (myLibrary == null)
            {
                if (FindObjectOfType<ColorLibrary>() == null)
                {
                    Debug.LogError("Something is trying to get the color library but there is not one to be foudn");
                    return null;
                }
                else
                {
                    myLibrary = FindObjectOfType<ColorLibrary>();
                    return myLibrary;
                }
            
            }
            else
            {
                return myLibrary;
            }
        }
    }

    private void Awake()
    {
        // Registers this component as the shared library, replacing any library cached earlier.
        myLibrary = gameObject.GetComponent<ColorLibrary>();
    }
    /// <summary>
    /// Matches the name exactly and case-sensitively against the six class names. Anything else,
    /// including null or "merchant" in lower case, gives white; GetSecondaryColor follows the same
    /// rule.
    /// </summary>
    public Color GetPrimaryColor(string characterClass)
    {
        switch (characterClass)
        {
            case "Merchant":
                return MerchantPrimary;
            case "Squire":
                return SquirePrimary;
            case "Bard":
                return BardPrimary;
            case "Steward":
                return StewardPrimary;
            case "Friar":
                return FriarPrimary;
            case "Rebel":
                return RebelPrimary;
            default:
                return Color.white;
        }
    }
    public Color GetSecondaryColor(string characterClass)
    {
        switch (characterClass)
        {
            case "Merchant":
                return MerchantSecondary;
            case "Squire":
                return SquireSecondary;
            case "Bard":
                return BardSecondary;
            case "Steward":
                return StewardSecondary;
            case "Friar":
                return FriarSecondary;
            case "Rebel":
                return RebelSecondary;
            default:
                return Color.white;
        }
    }
    public Sprite getPositiveSprite
    {
        // Random.Range with integer bounds excludes the upper bound, so any sprite in the list can
        // come back; an empty list makes the index throw.
        get { return positiveSprites[UnityEngine.Random.Range(0, positiveSprites.Count)]; }
    }
    public Sprite getNegativeSprite
    {
        get { return negativeSprites[UnityEngine.Random.Range(0, negativeSprites.Count)]; }
    }
    public GameObject getMissle
    {
        // Hands back the serialized reference as it is.
        get { return emojiMissle; }
    }
}
