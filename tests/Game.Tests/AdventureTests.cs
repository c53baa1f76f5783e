using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The adventure played through the program's input. The feed, the catfish and the final roll
// are random, so the acts come from a player who looks at the screen before each one.
public class AdventureTests
{
	// Reads the next act from what is showing now; `Plan` answers first, then the usual play. Keeps each
	// cost the screen showed beside the gold the act took.
	class Player : TextReader
	{
		public readonly List<string> Typed = new List<string>();
		public readonly List<int[]> Costs = new List<int[]>();
		public Func<string> Plan = () => null;
		public bool Drain;     // swipes bought, cards super liked, all invited, bribes paid: the way to run out of gold
		public bool Done;
		int shownCost = -1, goldBefore, clicks;
		public override string ReadLine()
		{
			if (shownCost >= 0) Costs.Add(new[] { shownCost, goldBefore - Gold });
			shownCost = -1;
			if (Done || Typed.Count > 2000) return null;
			string act = Plan() ?? Next();
			if (GameManager.Instance != null && GameManager.Instance.getPlayer != null) goldBefore = Gold;
			Typed.Add(act);
			return act;
		}

		string Next()
		{
			if (On<MerchantPanel>()) return "MerchantPanel.SelectNoPerk";
			if (On<QuestPanel>()) return "drag SwipeCard 600 0";
			if (On<SwipingPanel>())
			{
				if (!Drain) return "drag SwipeCard 600 0";
				if (Shown("bonusSwipesText")) return Cost(Text("bonusSwipesText").Split(' ')[5], "drag SwipeCard 600 0");
				return AdventureUIManager.Instance._swipingPanel.deckCount > 3 ? "drag SwipeCard -600 0" : Cost(Text("superLikeText"), "drag SwipeCard 0 600");
			}
			if (On<PartyBuildingPanel>())
			{
				int catfish = Active<CatfishCard>().FindIndex(c => c.isOverlayActive);
				if (catfish >= 0) return "CatfishCard#" + catfish + ".ResetCard";
				if (Last("PartyBuildingPanel.SelectParty")) return "PartyBuildingPanel.SendParty";
				List<Character> party = AdventureUIManager.Instance.getCharactersWithResponses();
				List<int> picks = Enumerable.Range(0, party.Count).Where(i => party[i].isMatch).Take(Drain ? 4 : 1).ToList();
				if (!Last("PartyBuildingPanel.ClickCharacterChard")) clicks = 0;
				if (clicks < picks.Count) return "PartyBuildingPanel.ClickCharacterChard CharacterCard#" + Card(AdventureUIManager.Instance._partyBuildingPanel, picks[clicks++]);
				return "PartyBuildingPanel.SelectParty";
			}
			if (On<EncounterOverlay>()) return Last("EncounterOption") ? "EncounterOverlay.ContinueAdventure" : "EncounterOption.SelectInteraction";
			if (On<ForkPanel>()) return "drag SwipeCard 600 0";
			if (On<SpinnerPanel>())
			{
				if (Shown("resultTitle")) return "AdventurePanel.FinishQuest";
				return Last("SpinnerPanel.SpinTheSpinner") ? "wait 100" : "SpinnerPanel.SpinTheSpinner";
			}
			if (On<AdventurePanel>()) return "AdventurePanel.SwipeRight";
			if (Gold < 0 && Last("AdventurePanel.FinishQuest")) return "UIManager.Restart";
			if (On<PostAdventurePanel>())
			{
				if (Shown("bribeCostText")) return !Drain || Last("PostAdventurePanel.BribeCharacter") ? "PostAdventurePanel.AbandonBribing" : Cost(Text("bribeCostText"), "PostAdventurePanel.BribeCharacter");
				if (!Since("PartyBuildingPanel.SendParty", "PostAdventurePanel.SelectCharacterToInvite") && Card(AdventureUIManager.Instance._postAdventurePanel, 0) >= 0)
					return "PostAdventurePanel.SelectCharacterToInvite CharacterCard#" + Card(AdventureUIManager.Instance._postAdventurePanel, 0);
				return "PostAdventurePanel.ContinueOnAdventure";
			}
			return Since("PostAdventurePanel.ContinueOnAdventure", "PlayerStatsUIManager.ContinueAfterStory") ? "wait 50" : "PlayerStatsUIManager.ContinueAfterStory";
		}
		string Cost(string shown, string act) { shownCost = int.Parse(shown); return act; }
		public bool Last(string act) { return Typed.Count > 0 && Typed[Typed.Count - 1].StartsWith(act); }
		// Whether `act` was typed since the last `mark`.
		bool Since(string mark, string act) { return Typed.Skip(Typed.FindLastIndex(a => a.StartsWith(mark))).Any(a => a.StartsWith(act)); }
	}

	static bool On<T>() { return EngineHost.ActiveComponents(typeof(T)).Count > 0; }
	static List<T> Active<T>() { return EngineHost.ActiveComponents(typeof(T)).Cast<T>().ToList(); }
	static bool Shown(string name) { return Active<TMPro.TMP_Text>().Any(t => t.name == name); }
	static string Text(string name) { return Active<TMPro.TMP_Text>().First(t => t.name == name).text; }
	static int Gold { get { return GameManager.Instance.getPlayer.getSetGold; } }
	// The act's number of a panel's n-th card among all active cards.
	static int Card(Component panel, int n)
	{
		List<CharacterCard> all = Active<CharacterCard>();
		return all.IndexOf(all.Where(c => c.transform.parent == panel.transform && c.name.StartsWith("Invited")).ElementAtOrDefault(n));
	}

	static string Play(Player player, params string[] start)
	{
		Queue<string> first = new Queue<string>(start);
		Func<string> plan = player.Plan;
		player.Plan = () => first.Count > 0 ? first.Dequeue() : plan();
		var output = new StringWriter();
		Program.Run(player, output);
		return output.ToString();
	}

	// Adventures until the merchant comes (his chance grows 15 an adventure without him), the
	// perk bought, that adventure played to the post-adventure panel, a camp upgrade, the next node.
	// The tutorial's last tip shows as the first adventure goes on.
	[Fact]
	public void AWholeAdventureFromTheMerchantToTheNextNode()
	{
		global::Play.NewSaveFolder();
		var player = new Player();
		MerchantPerk bought = null;
		int gold = 0, charged = -1, level = 0, paid = -1, node = 0, upgradeCost = -1;
		bool shown = false, won = false;
		player.Plan = () =>
		{
			SteamManager.SetInitializedForTest(true); // Steam runs: the test's own call, after the program's reset
			if (bought == null && player.Last("PostAdventurePanel.ContinueOnAdventure")) return "screen";
			if (gold == 0 && On<MerchantPanel>())
			{
				gold = Gold;
				return "PerkUIDisplay.SelectMe";
			}
			if (gold != 0 && bought == null)
			{
				bought = AdventureUIManager.Instance.getData.getCurPerk ?? GameManager.Instance.getCurPath.getContract;
				node = GameManager.Instance.getCurPath.getCurrentLocation;
				charged = gold - Gold;
				shown = Active<TMPro.TMP_Text>().Any(t => t.name == "myName" && t.text == bought.getName);
			}
			if (bought == null) return null;
			if (upgradeCost < 0 && On<PostAdventurePanel>())
			{
				if (!player.Last("PostAdventurePanel.UpgradeCamp")) return "PostAdventurePanel.UpgradeCamp";
				upgradeCost = int.Parse(Active<CampUpgrade>()[0].GetComponentsInChildren<TMPro.TMP_Text>().First(t => t.name == "myCost").text);
				level = GameManager.Instance.getTavern.tavernLevel;
				gold = Gold;
				return "CampUpgrade#0.Click"; // the quest swipe upgrade
			}
			if (player.Last("CampUpgrade#0.Click")) paid = gold - Gold;
			if (On<PostAdventurePanel>()) won = GameManager.Instance.getAdventure.getQuestProcessor.QuestSuccessful();
			if (!player.Last("PostAdventurePanel.ContinueOnAdventure")) return null;
			player.Done = true;
			return "screen";
		};
		string output = Play(player, "MainMenu.StartNewGame 0", "MapAndPathSelection.UnlockMap", "PathDisplay.ChoosePath");

		Assert.Contains("myTipTextBox: That's all! Continue on your adventure.", output);
		Assert.Equal(Mathf.FloorToInt(bought.getCost * 100), charged); // tier 1
		Assert.True(shown, "ticket or contract shown");
		Assert.Equal(upgradeCost, paid);
		Assert.Equal(level + Common.TavernUpgrades.TavernLevelGain(1), GameManager.Instance.getTavern.tavernLevel);
		// A won quest moves the run to the next node and saves it; a lost one opens the same node again.
		PathSaveData run = LoadSaveUtility.Load().getDataById("101");
		Assert.Equal(node + (won ? 1 : 0), GameManager.Instance.getCurPath.getCurrentLocation);
		Assert.True(won ? run.getPathProgress == node + 1 && run.getCurrentGold == Gold : On<QuestPanel>() || On<MerchantPanel>());
		// The finished quest left its result and the gold after it in Steam's stats.
		Assert.Equal(won, Steamworks.SteamUserStats.stats["quest_result"] is (int)QuestResult.success or (int)QuestResult.bonusSuccess or (int)QuestResult.extremeSuccess);
		Assert.Equal(gold, Steamworks.SteamUserStats.stats["gold"]);
	}

	// Bought swipes and super likes cost what their cards show, and an up swipe on the buy card
	// costs nothing; gold below 0 after a quest is game over, and Restart starts the path again.
	[Fact]
	public void SpendingBelowZeroIsGameOverAndRestartStartsThePathAgain()
	{
		global::Play.NewSaveFolder();
		var player = new Player { Drain = true };
		GameObject gameOver = null;
		bool over = false, buyShownAfterUp = false;
		int goldBeforeUp = -1, spentOnUp = -1;
		player.Plan = () =>
		{
			if (goldBeforeUp < 0 && Shown("bonusSwipesText"))
			{
				goldBeforeUp = Gold;
				return "drag SwipeCard 0 600";
			}
			if (spentOnUp < 0 && goldBeforeUp >= 0)
			{
				spentOnUp = goldBeforeUp - Gold;
				buyShownAfterUp = Shown("bonusSwipesText");
			}
			if (gameOver == null && UIManager.Instance != null)
				gameOver = (GameObject)typeof(UIManager).GetField("GameOverPanel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(UIManager.Instance);
			if (!over && player.Last("AdventurePanel.FinishQuest") && Gold < 0)
			{
				over = gameOver.activeSelf && !On<PostAdventurePanel>();
				return "UIManager.Restart";
			}
			if (!player.Last("UIManager.Restart")) return null;
			player.Done = true;
			return "wait 500";
		};
		Play(player, "MainMenu.StartNewGame 2", "MapAndPathSelection.UnlockMap", "PathDisplay.ChoosePath");

		Assert.Equal(0, spentOnUp);
		Assert.True(buyShownAfterUp, "the buy card stays after an up swipe");
		Assert.True(over, "game over shown");
		Assert.False(gameOver.activeSelf);
		Assert.Equal(0, GameManager.Instance.getCurPath.getCurrentLocation);
		Assert.True(On<QuestPanel>(), "the path's first adventure again");
		Assert.Equal(500, Gold); // the starting gold of the game's difficulty, hard
		Assert.Contains(player.Costs, c => c[0] == 150);
		Assert.Contains(player.Costs, c => c[0] == 40);
		Assert.All(player.Costs, c => Assert.Equal(c[0], c[1]));
	}

	// The rules of a party of four out on its quest: each band of the roll (betrayal above 88, then
	// the chance floor(morale * power / difficulty) against the roll, with bonus and extreme bands
	// above 100 and 200), the betrayer the one the post names, and insured failures giving back the
	// gold spent; the spinner's fill ends on its target also from just above it. Every perk of the data.
	[Fact]
	public void TheFinalRollFollowsItsBandsAndInsuranceRefundsTheGoldSpent()
	{
		global::Play.NewSaveFolder();
		var player = new Player { Drain = true };
		player.Plan = () => { player.Done = On<AdventurePanel>(); return player.Done ? "screen" : null; };
		Play(player, "MainMenu.StartNewGame 0", "MapAndPathSelection.UnlockMap", "PathDisplay.ChoosePath");
		Adventure adventure = GameManager.Instance.getAdventure;
		AdventureData data = adventure.getAdventureData;
		data.getModStats.getQuestInsurance = true;
		var seen = new HashSet<QuestResult>();
		UnityEngine.Random.InitState(7);
		adventure.getQuestProcessor.CalculateQuestSuccess();
		foreach (int target in new[] { -50, 50, 150, 250 })
			for (int i = 0, morale = target * data.curQuest.difficulty / data.getPartyStr; i < 40; i++)
			{
				data.ModifySuccessChance = morale;
				data.getGoldDelta = -300;
				int gold = Gold;
				adventure.getQuestProcessor.CalculateQuestSuccess();
				int roll = 100 - data.getMyRoll, chance = Mathf.FloorToInt((float)(morale * data.getPartyStr) / data.curQuest.difficulty);
				QuestResult band = roll > 88 ? QuestResult.betrayal : roll >= chance ? QuestResult.failure
					: chance > 200 ? (roll < chance - 200 ? QuestResult.extremeSuccess : QuestResult.bonusSuccess)
					: chance > 100 && roll < chance - 100 ? QuestResult.bonusSuccess : QuestResult.success;
				Assert.Equal(band, data.getQuestSuccess);
				Assert.Equal(gold + (band == QuestResult.failure ? 300 : 0), Gold);
				if (band == QuestResult.betrayal) Assert.Same(data.getBetrayer, data.getTweets[0].getSender);
				seen.Add(band);
			}
		Assert.Equal(5, seen.Count);

		SpinSpinner spinner = AdventureUIManager.Instance.GetComponentsInChildren<SpinSpinner>(true)[0];
		int filled = 0;
		foreach (float target in new[] { 0f, 0.5f, 0.5f })
		{
			System.Collections.IEnumerator fill = spinner.FillSpinner(target, () => filled++);
			for (int step = 0; step < 1000 && fill.MoveNext(); step++) { }
		}
		Assert.Equal(3, filled);

		List<MerchantPerk> perks = new MerchantProcessor(adventure).getPerkSelection();
		Assert.Equal(12, perks.Select(p => p.GetType()).Distinct().Count());
		Assert.Equal(new[] { "LoveMeOrElse", "OneLess", "PermaFriend", "SacrificeFriend", "WhoReadsStory" },
			perks.Where(p => p.getIsContract).Select(p => p.GetType().Name).OrderBy(n => n));
	}

	// A liar can fake any one of its likes or dislikes, the last one too.
	[Fact]
	public void ALiarCanFakeAnyOfItsLikesAndDislikes()
	{
		global::Play.NewSaveFolder();
		global::Play.Acts("MainMenu.StartNewGame 1");
		UnityEngine.Random.InitState(3);
		List<Character> recruits = Enumerable.Range(0, 3000).Select(i => new Character(GameManager.Instance.getCharacterManager)).ToList();
		Assert.Contains(recruits, c => c.getLiarLike != null && c.getLikes.Count > 1 && c.getLikeToReplace == c.getLikes.Count - 1);
		Assert.Contains(recruits, c => c.getLiarDislike != null && c.getDislikes.Count > 1 && c.getDislikeToReplace == c.getDislikes.Count - 1);
	}

	// On short data: a deck as large as the recruits not yet drawn comes whole, one larger comes
	// back empty instead of drawing forever; a single race is drawn every time; an interaction with no
	// description gives the neutral line; a lock line with no level leaves its trait locked.
	[Fact]
	public void PoolsAndDataLinesHoldUpWhenShort()
	{
		global::Play.NewSaveFolder();
		global::Play.Acts("MainMenu.StartNewGame 1");
		CharacterPool pool = GameManager.Instance.getCharacterManager.getCharPool;
		Assert.Equal(pool.getCharacters.Count, pool.getDeck(pool.getCharacters.Count, true).Count);
		List<Character> more = null;
		var draw = new System.Threading.Thread(() => more = pool.getDeck(1)) { IsBackground = true };
		draw.Start();
		Assert.True(draw.Join(5000), "a deck with no recruit left to draw returns");
		Assert.Empty(more);

		AttributePool races = new AttributePool(new[] { "Race\tHuman^a^b^c" }, new string[0]);
		Assert.Same(races.getRandomRace, races.getRandomRace);
		Assert.Equal("I'm not really sure what to do in this situation", new TraitEncounterInteraction("5", 100).getInteractionDesc);
		Assert.Contains(new TraitPool(FileManager.getTraitFile, new[] { "100" }, 0).getLockedTraits, t => t.getID == 100);
	}
}
