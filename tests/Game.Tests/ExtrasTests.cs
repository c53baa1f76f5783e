/*
 * Checks the bestiary, settings, audio, tutorial, notices, DLC loading and feedback links by
 * running act lists through Play.Acts. Each test then reads the printed screen text, the save
 * folder, or the engine state left after the run. Some tests span several runs in one save folder
 * to show that values persist. Others seed that folder first, with a save or a prefs file, before
 * the program starts.
 */
using System.IO;
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

// Bestiary, settings, sound, tutorial, notices, DLC and feedback links, through the scenes host/ builds.
public class ExtrasTests
{
	[Fact]
	public void BestiaryShowsTheChosenTraitAlsoAfterTheGameSceneReloads()
	{
		Play.NewSaveFolder();
		// The bestiary outlives the scene (DontDestroyOnLoad): the one kept is the one shown.
		string shown = Play.Acts("MainMenu.StartNewGame 1", "UIManager.ReturnToWorldSelect", "Bestiary.togglePanel", "TraitButton#2.SelectButton", "screen");
		Assert.Contains("traitShortHandName: Fearless", shown);
		Assert.Contains("traitShorthand: Jumpy", shown);
	}

	[Fact]
	public void SettingsApplyAndVolumesSurviveARestart()
	{
		Play.NewSaveFolder();
		// The first dropdown entry must give a 1280-wide screen, and one ToggleVSync must leave
		// vSyncCount at 0.
		Play.Acts("key Escape", "SettingsWindow.setMusicVolume 0.3", "SettingsWindow.setSfxVolume 0.5", "TMP_Dropdown.set_value 0", "SettingsWindow.ToggleVSync", "key Escape");
		Assert.Equal(1280, Screen.width);
		Assert.Equal(0, QualitySettings.vSyncCount);
		// This is a separate run in the same folder, so the volumes read back come from what the
		// first run stored.
		Play.Acts("MainMenu.StartNewGame 1");
		Assert.Equal(0.3f, SettingsWindow.Instance.getMusicVolume);
		Assert.Equal(0.5f, SettingsWindow.Instance.getSfxVolume);
		// The loading screen showed the first tip and has faded out.
		Assert.Equal(FileManager.getTipsFile[0], SettingsWindow.Instance.transform.Find("loadingScreen").Find("tipsText").GetComponent<TMPro.TextMeshProUGUI>().text);
		Assert.False(SettingsWindow.Instance.loadingScreenActive);
	}

	[Fact]
	public void ASwipeAfterContinuePlaysItsClipAtTheSetVolume()
	{
		Play.NewSaveFolder();
		// The volume is set before Continue, so the AudioSource must take it from the settings
		// when the swipe plays.
		Play.Acts("key Escape", "SettingsWindow.setSfxVolume 0.4", "key Escape", "MainMenu.StartContinueGame", "WorldSwiping.SwipeWorldRight");
		AudioSource sfx = Object.FindObjectOfType<AudioManager>().transform.Find("sfxAudioSource").GetComponent<AudioSource>();
		Assert.True(sfx.isPlaying);
		Assert.Equal("rightSwipeSounds", sfx.clip.name);
		Assert.Equal(0.4f, sfx.volume);
	}

	[Fact]
	public void TheTutorialTipShowsAsTheQuestPanelOpens()
	{
		Play.NewSaveFolder();
		string shown = Play.Acts("MainMenu.StartNewGame 1", "MapAndPathSelection.UnlockMap", "PathDisplay.ChoosePath", "MerchantPanel.SelectNoPerk", "wait 2", "screen");
		Assert.Contains("myTipTextBox: Welcome, innkeeper!", shown);
	}

	[Fact]
	public void TheTutorialDoesNotRunAgainOnceDone()
	{
		Play.NewSaveFolder();
		Play.Acts("MainMenu.StartNewGame 1");
		Assert.NotNull(Object.FindObjectOfType<TutorialManager>());
		// The save is written between runs, straight into the current folder, so the Continue run
		// reads hasCompletedTutorial as true.
		GameSave save = new GameSave();
		save.hasCompletedTutorial = true;
		LoadSaveUtility.Save(save);
		Play.Acts("MainMenu.StartContinueGame");
		Assert.Null(Object.FindObjectOfType<TutorialManager>());
	}

	[Fact]
	public void ANoticeIconShowsItsHint()
	{
		string folder = Play.NewSaveFolder();
		// Seeds the prefs file in the new folder before the program starts, so the run opens with
		// that entry already set.
		File.WriteAllText(Path.Combine(folder, "playerprefs.txt"), "i\tTrophy\t1\n");
		string shown = Play.Acts("MainMenu.StartNewGame 1", "hover NotificationIcon", "screen", "unhover NotificationIcon", "screen");
		Assert.Contains("myDisplay: New trophies wait in the trophy room", shown);
		// Single proves that the second screen, taken after unhover, no longer shows the hint.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(shown, "myDisplay:"));
	}

	[Fact]
	public void TheDlcMapJoinsOnlyWhereSteamSaysItIsInstalled()
	{
		string[] acts = { "MainMenu.StartNewGame 1", "WorldSwiping.SwipeWorldRight", "WorldSwiping.SwipeWorldRight", "screen", "MapAndPathSelection.UnlockMap", "PathDisplay#1.ChoosePath", "wait 2", "screen" };
		Play.NewSaveFolder();
		Assert.DoesNotContain("The Sunken Coast", Play.Acts(acts));
		// The editor's path is no widget's: the host's input can't reach it.
		Play.NewSaveFolder();
		// The editor call is slipped in after the new game, and the swipes still run after
		// ReturnToWorldSelect. The host refuses that call, and no DLC map appears.
		string refused = Play.Acts(new[] { acts[0], "DLCManager.CreateDLCobjectsInEditor", "UIManager.ReturnToWorldSelect" }.Concat(acts.Skip(1)).ToArray());
		Assert.Contains("! DLCManager.CreateDLCobjectsInEditor", refused);
		Assert.DoesNotContain("The Sunken Coast", refused);
		// Steam runs and owns the pack that ships in Data/DLC: the test's own call, after the program's reset.
		string shown = Play.Acts(() => { SteamManager.SetInitializedForTest(true); SteamApps.SetDlcInstalledForTest(new AppId_t(700100), true); }, acts);
		// These lines come from the third run, where the atStart action marks DLC 700100 as
		// installed before the first act.
		Assert.Contains("Loading DLC map pack with ID of 700100", shown);
		Assert.Contains("pathTitle: The Sunken Coast", shown);
		Assert.Contains("QuestLocation: Foggy Cove", shown);
	}

	[Fact]
	public void FeedbackLinksOpenTheirForms()
	{
		Play.NewSaveFolder();
		Assert.Contains("OpenURL: https://forms.example/bug-report", Play.Acts("TempFeedbackLinks.OpenBugForm"));
	}
}
