/*
 * Relays display updates from the rest of the game to the player stats and tavern UI managers, the
 * end-of-path screen, the perk tooltips and the game over and win panels. A static instance is set
 * in Awake and otherwise found on demand. Awake hides the end panels and the HUD, and the HUD only
 * appears once UpdateAll has pushed the player's tier, gold and friend and the tavern level into
 * the child managers. It also switches scenes, restarts the path and quits the game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DragonTavern.SaveData;
using System.Linq;

/* 
UIManager
A control class for all the visual elements of the game. This class is essentially the relay between any script that needs to 
interact with UI or change something in the visual space. 
you must go threw UIManager to get to these two class UI Managers : PlayerStatsUIManager and TavernUIManager.
Otherwise pass a message from any other script. 
*/

public class UIManager : MonoBehaviour
{
    #region Singleton Stuff
    private static UIManager _uiManager;

    /// <summary>
    /// Lazy lookup: when no instance is stored, it searches the scene and caches the result, or
    /// logs and returns null if there is none.
    /// </summary>
    public static UIManager Instance
    {
        get
        {
            if(_uiManager == null)
            {
                //try to find it in case we're wrong
                if (FindObjectOfType<UIManager>() == null)
                {
                    Debug.LogError("Something is trying to access the UIManager but there is not one to be found");
                    return null;
                }
                else
                {
                    _uiManager = FindObjectOfType<UIManager>();
                    return _uiManager;
                }
            }
            else
            {
                return _uiManager;
            }
        }
    }

    #endregion

    [SerializeField]
    private PlayerStatsUIManager myPlayerStatsUIManager;

    [SerializeField]
    private TavernUIManager myTavernUi;

    [SerializeField]
    private GameManager myGM;

    [SerializeField]
    private EndOfPath myEOP;

    [SerializeField]
    private GameObject GameOverPanel;
    [SerializeField]
    private GameObject YouWinPanel;

    [SerializeField]
    private GameObject hudElements;

    [SerializeField]
    private PerkUIToolTip ticketDisplay;
    [SerializeField]
    private PerkUIToolTip contractDisplay;

    //what this script is doing is holding a reference to the necessary scripts to make those visual updates.

    UIManager myUIManager;


    //game management setters
    public GameManager setGM { set { myGM = value; } }

    //Getters:
    public PlayerStatsUIManager getPlayerStats { get { return myPlayerStatsUIManager; } }

    public TavernUIManager getTavernUI { get { return myTavernUi; } }

    //methods
    private void Awake()
    {
        
        // The canvas renders through the main camera, and this component registers itself as the
        // instance so later lookups skip the scene search.
        GetComponent<Canvas>().worldCamera = Camera.main;
        _uiManager = GetComponent<UIManager>();
        GameOverPanel.SetActive(false);
        YouWinPanel.SetActive(false);

        // The HUD stays hidden until UpdateAll turns it on.
        hudElements.SetActive(false);
        myEOP.Init();
    }
    public void UpdateAll()
    {
        // Without a player only the friend card is hidden; the tavern level is still refreshed, so
        // the tavern must exist here.
        if (GameManager.Instance.getPlayer != null)
        {
            UpdatePlayerRep(GameManager.Instance.getPlayer.getSetRep);
            UpdatePlayerTier(GameManager.Instance.getPlayer.getSetTier);
            UpdatePlayerGold(GameManager.Instance.getPlayer.getSetGold);
            DisplayFriend(GameManager.Instance.getPlayer.getFriend);
        }
        else 
        {
            ToggleFriendCard(false);
        }
        UpdateTavernLevel(GameManager.Instance.getTavern.tavernLevel);
        // Any open tier-up screen is closed on a full refresh.
        myPlayerStatsUIManager.TurnOffDisplayTierScreen();

        hudElements.SetActive(true);
    }

    public void UpdatePlayerRep(int rep)
    {
    }
    public void UpdatePlayerTier(int tier)
    {
        myPlayerStatsUIManager.SetPlayerTier(tier);
    }

    public void DisplayTierUp(int newAverageLevel)
    {
        myPlayerStatsUIManager.DisplayTierUpScreen(newAverageLevel);
    }

    public void UpdatePlayerGold(int gold)
    {
        myPlayerStatsUIManager.SetPlayerGold(gold);
    }


    public void DisplayFriend(Character friend)
    {
        myPlayerStatsUIManager.DisplayFriend(friend);
    }

    public void ToggleFriendCard(bool onOrOff)
    {
        myPlayerStatsUIManager.ToggleFriendCard(onOrOff);
    }

    public void UpdateTavernLevel(int newLevel)
    {
        // One level feeds both the tavern text and the camp tier shown on the player HUD.
        myTavernUi.SetTavernLevel(newLevel);
        myPlayerStatsUIManager.SetCampTier(newLevel);
    }

    public void DisplayStory(string text)
    {
        myPlayerStatsUIManager.DisplayStoryBook(text);
        // The storybook replaces the tier-up panel, so this call never leaves the two showing
        // together.
        TurnOffTierUpPanel();
    }

    public void DisplayEndOfScreen(int gold, int gems, int expToGain, int oldHighScore, Trophy trophy = null)
    {
        // The trophy is optional and is passed through as null when not given.
        myEOP.DisplayGameOverScreen(gold,gems,expToGain,oldHighScore, trophy);
    }


    //Main menu
    public void ReturnToWorldSelect()
    {
        // Loads scene build index 1; MainManu loads index 0.
        SceneManager.LoadScene(1);
    }
    public void HidePerks()
    {
        ticketDisplay.gameObject.SetActive(false);
        contractDisplay.gameObject.SetActive(false);
    }
    public void UpdateContract(MerchantPerk incPerk)
    {
        // Contract and ticket tooltips are filled here and hidden together by HidePerks.
        contractDisplay.Init(incPerk);
    }
    public void UpdateTicket(MerchantPerk incPerk)
    {
        ticketDisplay.Init(incPerk);
    }

    public void DisplayGameOver()
    {
        GameOverPanel.gameObject.SetActive(true);
    }

    public void TurnOffTierUpPanel()
    {
        myPlayerStatsUIManager.TurnOffDisplayTierScreen();
    }

    public void MainManu()
    {
        SceneManager.LoadScene(0);
    }
    public void CloseGame()
    {
        Application.Quit();
    }
    public void Restart()
    {
        // The path is restarted before the game over panel is hidden.
        GameManager.Instance.getCurPath.RestartPath();
        GameOverPanel.gameObject.SetActive(false);
    }
    public void ContinueGame()
    {
        YouWinPanel.gameObject.SetActive(false);
    }

    public void OpenTrophyRoom()
    {
        GameManager.Instance.SwitchToTrophyRoom();
    }
}
