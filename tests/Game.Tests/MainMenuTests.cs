/*
 * Runs the main menu's new game, continue, delete and quit paths through Play.Acts. SavedGame
 * seeds a save where a test needs one, and each test reads back the printed screen or the save
 * file.
 */
using System.IO;
using Xunit;

// The main menu, a new game, continue, delete and quit, through the scenes host/ builds.
public class MainMenuTests
{
	/// <summary>
	/// Makes a fresh folder and writes a save into it before any run, then returns the folder so
	/// tests can check the file.
	/// </summary>
	static string SavedGame(int gems, int xp)
	{
		string folder = Play.NewSaveFolder();
		GameSave save = new GameSave();
		save.GainGems(gems);
		save.GainXp(xp);
		LoadSaveUtility.Save(save);
		return folder;
	}

	[Fact]
	public void ContinueIsShownOnlyWhenASaveExists()
	{
		Play.NewSaveFolder();
		Assert.DoesNotContain("Continue", Play.Acts("screen"));
		// This uses the same folder as the first screen, which now holds a save.
		SavedGame(3, 200);
		Assert.Contains("continueButton: Continue", Play.Acts("screen"));
	}

	[Theory]
	[InlineData(0, 1500)]
	[InlineData(2, 500)]
	public void NewGameStartsWithTheDifficultysGoldOnTheWorldMap(int difficulty, int gold)
	{
		Play.NewSaveFolder();
		string shown = Play.Acts("MainMenu.StartNewGame " + difficulty, "screen");
		Assert.Contains("playerGold: " + gold, shown);
		Assert.Contains("pathTitle: The Green Valley", shown);
	}

	[Fact]
	public void ContinueBringsBackTheSavedGemsAndXp()
	{
		SavedGame(7, 400);
		string shown = Play.Acts("MainMenu.StartContinueGame", "screen");
		Assert.Contains("playerGems: 7", shown);
		Assert.Contains("playerExp: 400", shown);
		// 400 xp must already read as level 2.
		Assert.Contains("playerLevel: Lvl: 2", shown);
	}

	[Fact]
	public void ContinueWithoutASaveStartsAFreshOne()
	{
		Play.NewSaveFolder();
		string shown = Play.Acts("MainMenu.StartContinueGame", "screen");
		Assert.Contains("playerGems: 0", shown);
	}

	[Fact]
	public void DeleteSaveRemovesTheFileAndHidesContinue()
	{
		string folder = SavedGame(1, 0);
		Play.Acts("MainMenu.DeleteSave");
		Assert.False(File.Exists(Path.Combine(folder, "gamesave.dat")));
		Assert.DoesNotContain("Continue", Play.Acts("screen"));
	}

	[Theory]
	[InlineData("wait 1", "MainMenu.QuitGame")]
	[InlineData("MainMenu.StartNewGame 1", "SettingsWindow.QuitGame")]
	[InlineData("MainMenu.StartNewGame 1", "UIManager.CloseGame")]
	public void QuitEndsTheProgram(string before, string quit)
	{
		Play.NewSaveFolder();
		// The act after the quit must not run: no gold line means the program stopped reading
		// acts.
		string shown = Play.Acts(before, quit, "MainMenu.StartNewGame 1", "screen");
		Assert.DoesNotContain("playerGold", shown);
	}
}
