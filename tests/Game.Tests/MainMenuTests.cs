using System.IO;
using Xunit;

public class MainMenuTests
{
	[Theory]
	[InlineData(0, 1500)]
	[InlineData(2, 500)]
	public void NewGameStartsWithTheDifficultysGold(int difficulty, int gold)
	{
		Play.NewSaveFolder();
		string shown = Play.Acts("MainMenu.StartNewGame " + difficulty, "screen");
		Assert.Contains("playerGold: " + gold, shown);
	}
}
