/*
 * Walks the world map and a path through Play.Acts. Nodes and PathActs build the act lists that
 * take the first path through a given number of nodes. Checks split the printed text at labels to
 * tell one screen from the next, and LoadSaveUtility.Load reads the save back after the run to see
 * what was stored.
 */
using System.Linq;
using Xunit;

// World map, paths, along a path to its end, trophy room.
public class PathTests
{
	[Fact]
	public void UnlockingAMapSpendsGemsAndSaves()
	{
		Play.NewSaveFolder();
		// The cheat key gives 22 gems, and dragging the map left moves to the next map. That map's
		// unlock costs 3, leaving 22 - 3 = 19.
		string shown = Play.Acts("MainMenu.StartNewGame 1", "add UIToggle", "key Alpha0", "drag WorldSwiping -1000 0",
			"MapAndPathSelection.UnlockMap", "screen");
		Assert.Contains("pathTitle: The Troll Pass", shown);
		Assert.Contains("playerGems: 19", shown);
		GameSave save = LoadSaveUtility.Load();
		Assert.True(save.getMapDataById("002").isMapUnlocked);
		Assert.Equal(19, save.getCurrentGems);
	}

	[Fact]
	public void AMapWithTooFewGemsStaysLocked()
	{
		Play.NewSaveFolder();
		string shown = Play.Acts("MainMenu.StartNewGame 1", "drag WorldSwiping -1000 0", "MapAndPathSelection.UnlockMap", "screen");
		Assert.Contains("lockedPanelText: 3", shown);
		Assert.DoesNotContain("The Troll Pass", shown);
	}

	[Fact]
	public void ChoosingAPathStartsItsFirstNode()
	{
		Play.NewSaveFolder();
		string shown = Play.Acts("MainMenu.StartNewGame 1", "MapAndPathSelection.UnlockMap", "PathDisplay.ChoosePath", "screen");
		Assert.Contains("QuestObjective: Chase off Goblin Scouts", shown);
		Assert.Equal(1000, LoadSaveUtility.Load().getDataById("101").getCurrentGold);
	}

	// The acts that finish each node: the adventure's end (GameManager.CheckForEvents) and the story book's button.
	static string[] Nodes(int count)
	{
		// Each node takes the same three acts, so Nodes(2) yields six lines in order.
		return Enumerable.Repeat(new[] { "GameManager.CheckForEvents True", "screen", "PlayerStatsUIManager.ContinueAfterStory" }, count).SelectMany(a => a).ToArray();
	}

	static string PathActs(int nodes, params string[] then)
	{
		return Play.Acts(new[] { "MainMenu.StartNewGame 1", "MapAndPathSelection.UnlockMap", "PathDisplay.ChoosePath" }.Concat(Nodes(nodes)).Concat(then).ToArray());
	}

	[Fact]
	public void ASavedRunResumesWhereItWasUntilCleared()
	{
		Play.NewSaveFolder();
		string shown = PathActs(4, "UIManager.ReturnToWorldSelect", "screen", "PathDisplay.ChoosePath", "screen", "UIManager.ReturnToWorldSelect",
			"PathDisplay.ClearPath", "PathDisplay.ChoosePath", "screen");
		// Back on the map the path shows its progress; chosen, it goes on at tier 2; cleared, it starts over.
		string resumed = shown.Split("curProgress: ")[1], cleared = resumed.Split("Maps Unlocked")[1];
		// Four finished nodes read as "5 / 6", the next node of six.
		Assert.StartsWith("5 / 6", resumed);
		Assert.Contains("questTier: 20", resumed.Split("QuestObjective")[0]);
		Assert.Contains("QuestObjective: Chase off Goblin Scouts", cleared);
		Assert.Contains("questTier: 10", cleared);
	}

	[Fact]
	public void APathRunsToItsEndAndPaysIntoTheSave()
	{
		Play.NewSaveFolder();
		// Five nodes with their story button, then a sixth CheckForEvents with no button, reach
		// the path's end, where XP, gems and the trophy are collected.
		string shown = PathActs(5, "GameManager.CheckForEvents True", "EndOfPath.CollectXp", "EndOfPath.CollectGems", "EndOfPath.CollectTrophy",
			"screen", "UIManager.ReturnToWorldSelect", "screen");
		string[] looks = shown.Split("storyBook: ");
		// looks[0] is the text before the first storyBook label, so it is skipped. Each later
		// piece's first line gives one story text, in order.
		Assert.Equal(new[] { "The goblins fled into the woods", "The trail goes on", "The road grows rough", "The goblin camp is burning", "The end is near" },
			looks.Skip(1).Select(l => l.Split('\n')[0]));
		// The tier rises at the story node, not at the first one nor at the fillers.
		int tierUp = shown.IndexOf("tierUpLevel: 20");
		Assert.InRange(tierUp, shown.IndexOf("storyBook: The road grows rough"), shown.IndexOf("storyBook: The goblin camp is burning"));
		// IndexOf equal to LastIndexOf means the tier rise is printed only once.
		Assert.Equal(tierUp, shown.LastIndexOf("tierUpLevel"));
		Assert.Contains("finalStoryText: The goblin king fell and the harvest came home", shown);
		Assert.Contains("trophyTitle: Goblin Crown", shown);
		Assert.Contains("playerGems: 1\nplayerExp: 100", shown);
		GameSave save = LoadSaveUtility.Load();
		Assert.Equal(new[] { "T01" }, save.getTrophyList);
		Assert.Equal(1, save.getCurrentGems);
		Assert.Equal(100, save.getXP);
		Assert.Equal(0, save.getDataById("101").getPathProgress);
	}

	[Fact]
	public void APathFinishedAgainPaysARandomTrophyNotItsOwnAgain()
	{
		Play.NewSaveFolder();
		PathActs(6);
		// Two six-node runs in a row share one folder, and the second finish must add R01 rather
		// than T01 again.
		PathActs(6);
		GameSave save = LoadSaveUtility.Load();
		Assert.Equal(new[] { "T01" }, save.getTrophyList);
		Assert.Equal(new[] { "R01" }, save.getRandomTrophyList);
		Assert.Equal(2, save.getDataById("101").getFinishedRuns);
	}

	[Fact]
	public void TheTrophyRoomShowsTheSavesTrophiesAndPassesOverOnesWithNoAsset()
	{
		Play.NewSaveFolder();
		var save = new GameSave();
		// The save lists T99 besides T02 and R02, and the run must still show the trophy room with
		// no "! " line.
		save.getTrophyList.Add("T99");
		save.getTrophyList.Add("T02");
		save.getRandomTrophyList.Add("R02");
		LoadSaveUtility.Save(save);
		string shown = Play.Acts("MainMenu.StartNewGame 1", "UIManager.OpenTrophyRoom", "TrophyUiElement#1.DisplayTrophy", "screen",
			"TrophyCanvasManager.ReturnToWorldSelect");
		Assert.DoesNotContain("! ", shown);
		Assert.Contains("trophyTitle: Old Tankard", shown);
		Assert.Contains("trophyDesc: It has seen a thousand toasts", shown);
	}
}
