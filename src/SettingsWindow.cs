/*
 * Persistent canvas for settings and the loading screen. Awake keeps the first instance across
 * scene loads, destroys later copies, sets the frame rate and builds the resolution dropdown;
 * Start points the canvas at the main camera and closes the panels. Escape toggles the audio
 * panel, and the volume setters forward to AudioManager when one exists. OpenLoadingScreen,
 * UpdateLoadingBar and CloseLoadingScreen show, fill and fade the loading image.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using System;

public class SettingsWindow : MonoBehaviour
{
    [SerializeField]
    private Image SettingsBackground;

    [SerializeField]
    private Image AudioSettings;

    [SerializeField]
    private Button MainMenuButton;

    [SerializeField]
    private List<Sprite> myLoadingScreenImages = new List<Sprite>();

    [SerializeField]
    private Image loadingScreen;

    [SerializeField]
    private TMP_Dropdown myDropDown;

    [SerializeField]
    private TextMeshProUGUI vSyncText;

    [SerializeField]
    private Image loadingBar;

    [SerializeField]
    private Slider musicSlider;

    [SerializeField]
    private Slider sfxSlider;

    [SerializeField]
    private TextMeshProUGUI tipsText;

    private bool shownTipOne = false;

    private static SettingsWindow _settingsWindow;

    private float musicVolume = 0.8f;

    private float sfxVolume = 0.65f;

    [SerializeField]
    private float loadingScreenFadeSpeed = 0.02f;

    #region WrapperProperties

    public static SettingsWindow Instance
    {
        get
        {
            if (_settingsWindow == null)
            {
                if (FindObjectOfType<SettingsWindow>() != null)
                {
                    _settingsWindow = FindObjectOfType<SettingsWindow>();
                    return _settingsWindow;
                }
                else
                {
                    Debug.LogError("Something in the scene is trying to find the settings window but there ins't one to be found");
                    return null;
                }
            }
            return _settingsWindow;
        }
    }

    /// <summary>
    /// True only after Awake has stored an instance; unlike Instance, it never searches the scene.
    /// </summary>
    public static bool Exists
    {
        get { return _settingsWindow != null; }
    }

    #endregion

    private void Awake()
    {
        if (_settingsWindow == null)
        {
            _settingsWindow = gameObject.GetComponent<SettingsWindow>();
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

        // Build index 0 is the first scene in the build list, and there the loading screen starts
        // hidden.
        if(SceneManager.GetActiveScene() == SceneManager.GetSceneByBuildIndex(0)) //if on intro scene hide the loading screen
        {
            loadingScreen.gameObject.SetActive(false);
        }

        Application.runInBackground = true;
        Application.targetFrameRate = 60;

        myDropDown.ClearOptions();
        List<string> options = new List<string>();

        int width, height;

        int index = 0;

        // Each supported ratio becomes a "width : height" label in array order, so
        // ChangeResolution can index the same array with the dropdown value. The selected entry is
        // the last one whose width equals the current screen width, or 0 if none does.
        for (int i = 0; i < Common.SettingsValues.getSupportedAspectRatios.Length; i++)
        {
            width = Mathf.FloorToInt(Common.SettingsValues.getSupportedAspectRatios[i].x);
            height = Mathf.FloorToInt(Common.SettingsValues.getSupportedAspectRatios[i].y);

            options.Add(width + " : " + height);

            if(Screen.width == width)
            {
                index = i;
            }
        }

        myDropDown.AddOptions(options);
        myDropDown.value = index;
    }

    private void Start()
    {
        if(gameObject.GetComponent<Canvas>() != null)
        {
            gameObject.GetComponent<Canvas>().worldCamera = Camera.main;
        }
        // Panels start closed; CloseSettings also applies the stored volumes when an AudioManager
        // exists.
        CloseSettings();
    }

    private void Update()
    {
        // Escape closes the panel when it is open and opens the audio settings otherwise.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (SettingsBackground.gameObject.activeSelf)
            {
                CloseSettings();
            }
            else
            {
                OpenAudioSettings();
            }
        }
    }

    public void OpenAudioSettings()
    {
        SettingsBackground.gameObject.SetActive(true);
        AudioSettings.gameObject.SetActive(true);
    }

    public void CloseSettings()
    {
        if (AudioManager.AudioManagerExists)
        {
            AudioManager.Instance.BasicClick();

            AudioManager.Instance.UpdateVolumeSettings();
        }

        SettingsBackground.gameObject.SetActive(false);
        AudioSettings.gameObject.SetActive(false);
    }

    /// <summary>
    /// Switches between no vsync and one sync per refresh, colouring the label green for on and red
    /// for off.
    /// </summary>
    public void ToggleVSync()
    {
        if (QualitySettings.vSyncCount == 0)
        {
            QualitySettings.vSyncCount = 1;
            vSyncText.color = Color.green;
        }
        else
        {
            QualitySettings.vSyncCount = 0;
            vSyncText.color = Color.red;
        }
    }

    public void SetVolumeSliders(float musicVol, float sfxVol)
    {
        // Setting Slider.value fires the slider's onValueChanged event, so any listeners on it run
        // as well.
        musicSlider.value = musicVol;
        sfxSlider.value = sfxVol;
    }

    public void setMusicVolume(float newValue)
    {
        musicVolume = newValue;

        if (AudioManager.AudioManagerExists)
        {
            AudioManager.Instance.ChangeMusicVolume(newValue);
        }
    }

    public float getMusicVolume { get { return musicVolume; } }

    public void setSfxVolume(float newValue)
    {
        sfxVolume = newValue;

        if (AudioManager.AudioManagerExists)
        {
            AudioManager.Instance.ChangeSfxVolume(newValue);
        }
    }

    public float getSfxVolume { get { return sfxVolume; } }

    public void MainMenu()
    {
        // The window survives the load, so closing it here still takes effect in the menu scene.
        SceneManager.LoadScene(0);
        CloseSettings();
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void OpenLoadingScreen()
    {
        // Alpha is reset to 1 so that a screen faded out by CloseLoadingScreen shows fully again.
        loadingScreen.sprite = myLoadingScreenImages[UnityEngine.Random.Range(0, myLoadingScreenImages.Count)];
        Color newColor = loadingScreen.color;
        newColor.a = 1;
        loadingScreen.color = newColor;
        loadingScreen.gameObject.SetActive(true);

        string[] tips = FileManager.getTipsFile;

        // The first call on this instance always shows the first tip.
        if(!shownTipOne)
        {
            tipsText.text = tips[0];
            shownTipOne = true;
        }
        else
        {
            // The int overload of Range excludes its maximum, so with 5 tips it returns -1 to 4;
            // the extra -1 outcome shows the day-of-week line instead of a tip.
            int random = UnityEngine.Random.Range(-1, tips.Length);

            if (random >= 0)
            {
                tipsText.text = tips[random];
            }
            else
            {
                tipsText.text = "It's " + DateTime.Now.DayOfWeek + " My Dudes";
            }
        }

        if (loadingBar != null)
        {
            loadingBar.fillAmount = 0;
        }
    }

    public void CloseLoadingScreen()
    {
        IEnumerator coRoutine = FadeOutLoadingScreen();
        StartCoroutine(coRoutine);
    }

    public void UpdateLoadingBar(float progress)
    {
        if (loadingBar != null)
        {
            loadingBar.fillAmount = progress;
        }
    }

    public bool loadingScreenActive { get { return loadingScreen.gameObject.activeSelf; } }

    /// <summary>
    /// Lowers alpha by loadingScreenFadeSpeed on each fixed step until it is 0.1 or less, then
    /// hides the image; at the default 0.02, starting from 1, that takes about 45 steps.
    /// </summary>
    private IEnumerator FadeOutLoadingScreen()
    {
        Color newColor = loadingScreen.color;

        while (loadingScreen.color.a > 0.1f)
        {
            newColor.a -= loadingScreenFadeSpeed;
            loadingScreen.color = newColor;
            yield return new WaitForFixedUpdate();
        }

        loadingScreen.gameObject.SetActive(false);
    }

    public void ChangeResolution(TMP_Dropdown dropDown)
    {
        // Uses the dropdown index into the same ratio array that Awake built the labels from, and
        // keeps the current fullscreen state.
        Screen.SetResolution(Mathf.FloorToInt(Common.SettingsValues.getSupportedAspectRatios[dropDown.value].x), Mathf.FloorToInt(Common.SettingsValues.getSupportedAspectRatios[dropDown.value].y), Screen.fullScreen);
    }

    public void ToggleFullScreen()
    {
        // Keeps the current resolution and flips only fullscreen.
        Screen.SetResolution(Screen.width, Screen.height, !Screen.fullScreen);
    }
}
