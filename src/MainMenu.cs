/*
 * Runs the main menu. Awake loads the save and hides Continue when no save comes back. The button
 * handlers show the loading screen and start a coroutine that loads scene build index 1. A new
 * game loads that scene directly, replacing the menu. Continue loads it additively, records its
 * progress in sceneCompletion, and then unloads scene 0. The chosen difficulty is kept in a static
 * field, so it outlives the menu and can be read through getChosenDifficulty from the loaded
 * scene.
 */
using Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public float sceneCompletion = 0;

    public GameObject eventSystem;
    public GameObject continueButton;
    GameSave mySave;

    public GameObject loadingScreen;
    public Image loadingBar;

    static GameDifficulty chosenDiff = GameDifficulty.medium;
    public static GameDifficulty getChosenDifficulty { get { return chosenDiff; } }

    private void Awake()
    {
        loadingScreen.gameObject.SetActive(false);

        // Continue is shown only when a saved game was loaded.
        mySave = LoadSaveUtility.Load();
        if (mySave == null)
        {
            continueButton.gameObject.SetActive(false);
        }
    }

    public void StartNewGame(int difficulty)
    {
        AudioManager.Instance.BasicClick();
        // The int passed by the button is cast straight to the enum, so each button's argument has
        // to match a GameDifficulty underlying value.
        chosenDiff = (GameDifficulty)difficulty;
        loadingScreen.gameObject.SetActive(true);
        SettingsWindow.Instance.OpenLoadingScreen();
        StartCoroutine("NewGame");
    }

    public void StartContinueGame()
    {
        AudioManager.Instance.BasicClick();
        loadingScreen.gameObject.SetActive(true);
        SettingsWindow.Instance.OpenLoadingScreen();
        StartCoroutine("ContinueGame");
    }

    public void DeleteSave()
    {
        LoadSaveUtility.DeleteSave();
    }

    IEnumerator NewGame()
    {

        yield return new WaitForFixedUpdate();

        SceneManager.LoadScene(1);
        SettingsWindow.Instance.CloseLoadingScreen();
    }

    IEnumerator ContinueGame()
    {
        Destroy(eventSystem);

        AsyncOperation loadGame = SceneManager.LoadSceneAsync(1, LoadSceneMode.Additive);

        while (!loadGame.isDone)
        {
            yield return new WaitForEndOfFrame();

            sceneCompletion = loadGame.progress;
        }

        loadGame.allowSceneActivation = true;
        SettingsWindow.Instance.CloseLoadingScreen();

        loadGame = SceneManager.UnloadSceneAsync(0);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void PlayButtonClickAudio()
    {
        AudioManager.Instance.BasicClick();
    }
}
