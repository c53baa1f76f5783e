using UnityEngine;

/// <summary>
/// The conductor of the game scene. It loads the save, builds the player, tavern, pools and
/// adventure, opens the world map, starts the path the player picks and moves along it.
/// </summary>
public class GameManager : MonoBehaviour
{
    private static GameManager _gameManager;

    public static GameManager Instance
    {
        get
        {
            if (_gameManager == null)
            {
                _gameManager = FindObjectOfType<GameManager>();
            }
            return _gameManager;
        }
    }

    private GameSave mySave;
    private Player myPlayer;
    private Tavern myTavern;
    private CharacterManager myCharacterManager;
    private QuestManager myQuestManager;
    private ImagePoolHolder myPool;
    private Adventure myAdventure;
    private PathManager curPath;

    /// <summary>
    /// The save is loaded here, as other objects read it in their Start.
    /// </summary>
    private void Awake()
    {
        _gameManager = this;
        mySave = LoadSaveUtility.Load();
        if (mySave == null)
        {
            mySave = new GameSave();
        }
        // The tutorial runs only on a save that has not finished it.
        if (mySave.hasCompletedTutorial && FindObjectOfType<TutorialManager>() != null)
        {
            Destroy(FindObjectOfType<TutorialManager>().gameObject);
        }
    }

    /// <summary>
    /// The character manager reads the save's level, the image pool must exist before characters
    /// are made, and the trait data reads the trait pool.
    /// </summary>
    private void Start()
    {
        myTavern = new Tavern();
        myPlayer = new Player();
        myPlayer.InitPlayer(MainMenu.getChosenDifficulty);
        myCharacterManager = new CharacterManager();
        myQuestManager = new QuestManager();
        myPool = new ImagePoolHolder(myCharacterManager.getAttPool.getRaces, myQuestManager.getQuestData.getLocations);
        myCharacterManager.BuildCharacterPool();
        // The bestiary creates the save's trait data, which the first quest's results update.
        Bestiary.Instance.Init(mySave, this);
        myAdventure = new Adventure(this);

        UIManager.Instance.setGM = this;
        UIManager.Instance.UpdateAll();
        MapAndPathSelection.Instance.Init(UIManager.Instance);
        MapAndPathSelection.Instance.PromptMapSelection(FileManager.getMapFile);
        MetaPlayerStats.Instance.Init(mySave);
    }

    #region getters
    public Player getPlayer { get { return myPlayer; } }

    public Tavern getTavern { get { return myTavern; } set { myTavern = value; } }

    public GameSave getSave { get { return mySave; } }

    public QuestManager getQuestManager { get { return myQuestManager; } }

    public Adventure getAdventure { get { return myAdventure; } }

    public PathManager getCurPath { get { return curPath; } }

    public CharacterManager getCharacterManager { get { return myCharacterManager; } }

    public ImagePoolHolder getPool { get { return myPool; } }
    #endregion

    /// <summary>
    /// The path manager lays out the path's icons and, once they are placed, the path map starts
    /// the first adventure.
    /// </summary>
    public void ChoosePath(PathMap chosenPath, string trophyID)
    {
        Trophy reward = TrophyCanvasManager.Instance.getPool.GetRewardTrophy(trophyID);
        MapAndPathSelection.Instance.HideMap();
        // A DLC map brings its paths' node data in its pack.
        DLCData pack = chosenPath.getWorldMap.getDLCMap;
        curPath = new PathManager(this, pack != null ? pack.getPaths[chosenPath.getPathID] : FileManager.getPathFile(chosenPath.getPathID), chosenPath, reward);
    }

    /// <summary>
    /// A new tier also brings ten new characters into the pool.
    /// </summary>
    public void TierUp()
    {
        myPlayer.TierUp();
        myCharacterManager.getCharPool.RefreshCharacterPool(myCharacterManager);
    }

    /// <summary>
    /// After an adventure: a success finishes the node and moves on, a failure plays the node again.
    /// </summary>
    public void CheckForEvents(bool success)
    {
        if (success)
        {
            curPath.FinishQuest();
        }
        else
        {
            curPath.FailQuest();
        }
    }

    public void SwitchToTrophyRoom()
    {
        WorldSelectCameraIdentifier.Instance.DeactivateCamera();
        TrophySceneCamera.Instance.ActivateCamera();
        TrophyCanvasManager.Instance.FillTrophyCase(mySave);
    }

    public void SwitchOutOfTrophyRoom()
    {
        TrophySceneCamera.Instance.DeactivateCamera();
        WorldSelectCameraIdentifier.Instance.ActivateCamera();
    }
}
