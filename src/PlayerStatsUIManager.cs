/*
 * Writes player tier, gold, camp tier and friend details to HUD text and cards, and opens and
 * closes the tier-up and storybook panels; UIManager forwards its calls here.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DragonTavern.SaveData;

//This class Controls all the UI elements that the player has access to during their Adventures throughout the story path
public class PlayerStatsUIManager : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI playerRep;

    [SerializeField]
    private TextMeshProUGUI questTier;


    [SerializeField]
    private TextMeshProUGUI playerGold;

    [SerializeField]
    private TextMeshProUGUI campTier;
    [SerializeField]
    private TextMeshProUGUI tierUpLevel;

    [SerializeField]
    private Image playerRepBar;

    Character myFriend;

    [SerializeField]
    private CharacterCard friendCard;

    [SerializeField]
    private GameObject tierUpPanel;

    [SerializeField]
    private GameObject storyBookPanel;
    [SerializeField]
    private TextMeshProUGUI storyText;

    public void DisableUIElement()
        {
        }

    public void SetPlayerTier(int tier)
    {
        // The shown tier is scaled by ten, e.g. tier 3 displays as 30.
        questTier.text = (tier *10).ToString();
    }

    public void SetPlayerGold(int gold)
    {
        playerGold.text = gold.ToString();
    }

    public void SetCampTier(int tier)
    {
        campTier.text = (tier).ToString();
    }

    public void DisplayFriend(Character friend)
    {
        if (friend != null)
        {
            // The card is cleared first so nothing from a previous friend remains; a null friend
            // leaves it cleared.
            friendCard.ResetData();
            friendCard.DisplayCharacterTruth(friend, GameManager.Instance.getPlayer.getFriendTier, true);
        }
        else
        {
            friendCard.ResetData();
        }
    }

    public void DisplayTierUpScreen(int newLevel)
    {
        try
        {
            // A missing panel or text reference throws here and is logged instead of interrupting
            // the caller.
            tierUpPanel.gameObject.SetActive(true);
            tierUpLevel.text = newLevel.ToString();
        }
        catch
        {
            Debug.LogError("something is missing from the tier up panel or text");
        }
        
    }

    public void DisplayStoryBook(string story)
    {
        // Opened by UIManager.DisplayStory, which also hides the tier-up panel; ContinueAfterStory
        // closes it.
        storyBookPanel.gameObject.SetActive(true);
        storyText.text = story;
    }

    public void ContinueAfterStory()
    {
        // Closes both panels before handing control back to the path, which moves the player past
        // the story node.
        AudioManager.Instance.IncomingTweet();
        storyBookPanel.gameObject.SetActive(false);
        tierUpPanel.gameObject.SetActive(false);
        GameManager.Instance.getCurPath.MovePlayerPostStoryNode();
    }
    public void TurnOffDisplayTierScreen()
    {
        tierUpPanel.gameObject.SetActive(false);
    }



    public void ToggleFriendCard(bool toggleOnOff)
    {
        // Shows or hides the friend card object without changing its contents.
        if (toggleOnOff)
        {
            friendCard.gameObject.SetActive(true);
        }
        else
        {
            friendCard.gameObject.SetActive(false);
        }
    }

}
