/*
 * Drives each developer tool through Play.Acts, which runs the whole program on a list of act
 * lines and returns what it printed. Each test then checks that output, the files left under the
 * save folder, or the scene objects still present after the run. Every test first calls
 * Play.NewSaveFolder, so saves and captures land in an empty folder of their own. Tools join with
 * "add Type field=value", and "! " in the output marks an act the host refused.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Developer tools dropped into the running game by `add`, then driven by keys and calls.
public class DevToolTests
{
	// Every capture is a PNG of the camera's image size.
	static void AssertPng(string file, int width, int height)
	{
		byte[] b = File.ReadAllBytes(file);
		// The first eight bytes must be the standard PNG signature, and the first chunk, read at
		// offset 12, must be IHDR.
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, b.Take(8).ToArray());
		Assert.Equal("IHDR", System.Text.Encoding.ASCII.GetString(b, 12, 4));
		// Width and height are the big-endian 32-bit values at offsets 16 and 20. For 1920 the
		// bytes are 0, 0, 7, 128, so (7 << 8) | 128 = 1920.
		Assert.Equal(width, (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19]);
		Assert.Equal(height, (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23]);
	}

	[Fact]
	public void CaptureToolsWritePngsUnderPersistentData()
	{
		string dir = Play.NewSaveFolder();
		Play.Acts("add InGameCamera", "key Space", "add QuestSelfies PathNodes=2", "key RightArrow", "key Return",
			"add trailerShots SnapShot=True imgName=trailer", "add CharacterRandomizer ShotsPerChar=3", "CharacterRandomizer.StartCapture");
		string[] shots = Directory.GetFiles(dir, "*.png", SearchOption.AllDirectories);
		// The six files come from all the capture tools together. Single below also fails if its
		// pattern matches more than one file.
		Assert.Equal(6, shots.Length);
		AssertPng(shots.Single(f => f.Contains("QuestSnapShots/Image 1_")), 1920, 1080);
		AssertPng(shots.Single(f => f.EndsWith("/Image trailer.png")), 1920, 1080);
		foreach (string f in shots.Where(f => !Path.GetFileName(f).Contains(" "))) AssertPng(f, 256, 256);
	}

	[Fact]
	public void CheatKeyGivesGemsAndSaves()
	{
		Play.NewSaveFolder();
		Play.Acts("MainMenu.StartNewGame 1", "add UIToggle", "key Alpha0");
		// Continue reloads from disk, so 22 gems there shows the cheat key's gems were saved, not
		// just shown.
		Assert.Contains("playerGems: 22", Play.Acts("MainMenu.StartContinueGame", "screen"));
	}

	[Fact]
	public void TestingSteamActsOnlyWhereSteamRuns()
	{
		Play.NewSaveFolder();
		// Steam is not initialized in this run, so the tool must print no Player line.
		string shown = Play.Acts("add testingSteam", "add SteamManager");
		Assert.DoesNotContain("Player", shown);
		// The atStart action flags Steam as initialized before the first act. Exactly one line
		// that is just "Player" must then appear, and stat_3 must have been set to 1.
		shown = Play.Acts(() => SteamManager.SetInitializedForTest(true), "add SteamManager", "add testingSteam");
		Assert.Single(Regex.Matches(shown, "^Player$", RegexOptions.Multiline));
		Assert.Equal(1, Steamworks.SteamUserStats.stats["stat_3"]);
	}

	[Fact]
	public void FrameLoopToolsRunWithoutFaults()
	{
		Play.NewSaveFolder();
		string shown = Play.Acts("MainMenu.StartNewGame 1", "add SelfieCam LookOBJ=PathMapNode#1", "add RollDie", "RollDie.SpinDie", "add ChangeColorOnClick",
			"ChangeColorOnClick.ChangeColor", "add GlowingQuestBoard", "add PulsingObject", "add ScrollBarBehavior", "wait 10");
		Assert.DoesNotContain("Exception", shown);
		Assert.DoesNotContain("! ", shown);
		Assert.True(Object.FindObjectOfType<PulsingObject>().transform.localScale.x > 1.1f);
		// The selfie camera faces the object its inspector was given.
		Transform cam = Object.FindObjectOfType<SelfieCam>().transform, node = EngineHost.ActiveComponents(typeof(PathMapNode))[1].transform;
		// The node is index 1 of the active PathMapNode list, taken as the same one "#1" named in
		// the add act above.
		Assert.Equal(Quaternion.LookRotation(node.position - cam.position), cam.rotation);
		// The die at rest shows the results (none yet outside a quest) as it starts, then again at the end of each roll.
		shown = Play.Acts("MainMenu.StartNewGame 1", "add RollDie", "RollDie.SpinDie", "wait 100", "RollDie.SpinDie", "wait 400");
		// This Acts call is a fresh run, so only its own three messages are counted.
		Assert.Equal(3, Regex.Matches(shown, "trying to get the quest results").Count);
	}

	[Fact]
	public void TheCameraRigTurnsOnALeftAltDragAndZoomsOnAScroll()
	{
		Play.NewSaveFolder();
		Play.Acts("add InGameCamera", "drag InGameCamera 100 0 LeftAlt", "scroll 0.5");
		InGameCamera rig = Object.FindObjectOfType<InGameCamera>();
		// A 100-unit LeftAlt drag turns the rig by -10 degrees, which reads back wrapped as 350.
		// The third argument compares to three decimal places.
		Assert.Equal(350, rig.transform.rotation.eulerAngles.y, 3);
		Assert.Equal(5, rig.zoom.transform.localPosition.z, 3);
	}

	[Fact]
	public void RecruitsTakeTheChannelNamesGiven()
	{
		Play.NewSaveFolder();
		// The names join a game that starts while the menu scene, where the tool was dropped, still stands.
		Play.Acts("add GetTwitchChannelNames channelNames=Ann,Bob,Cid", "MainMenu.StartContinueGame");
		var names = Object.FindObjectOfType<GameManager>().getCharacterManager.getCharPool.getCharacters.Select(c => c.getName);
		Assert.Equal(3, names.Count(n => n == "Ann" || n == "Bob" || n == "Cid"));
	}

	[Fact]
	public void Benchmark03SpawnsItsLabels()
	{
		Play.NewSaveFolder();
		string shown = Play.Acts("add TMPro.Examples.Benchmark03", "screen");
		Assert.Equal(12, Regex.Matches(shown, ": @$", RegexOptions.Multiline).Count);
		// Each Acts call resets the engine, so the four TextMesh objects found come from this
		// second run alone.
		Play.Acts("add TMPro.Examples.Benchmark03 SpawnType=1 NumberOfNPC=4");
		Assert.Equal(4, Object.FindObjectsOfType<TextMesh>().Length);
	}
}
