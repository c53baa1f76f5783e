// The adventure's panels: what the fill cannot give them. Cards that the code reaches with
// GetComponent<Button>() carry one; every single field of a card type made here is set here too, since
// the fill links such fields to the builder's first object of that type. Swipe cards sit on the card
// they move, with the inspector's drag distances (`drag SwipeCard dx dy`).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void AdventureParts(AdventureUIManager adventure)
	{
		Set(adventure._merchantPanel, "myDisplayObjs", new List<PerkUIDisplay> { null, null, null });

		QuestPanel quests = adventure._questPanel;
		Set(quests, "myQuestCard", Swipe(Child<QuestCard>(quests, "myQuestCard"), quests).GetComponent<QuestCard>());

		SwipingPanel swiping = adventure._swipingPanel;
		Set(swiping, "myQuestCard", Child<QuestCard>(swiping, "myQuestCard"));
		Set(swiping, "SwipingOnCharacter", Swipe(Child<CharacterCard>(swiping, "SwipingOnCharacter"), swiping).GetComponent<CharacterCard>());
		Set(swiping, "friendCharacterCard", Child<CharacterCard>(swiping, "friendCharacterCard"));
		Set(swiping, "PartyBuildButton", Child<Text>(Child<Button>(swiping, "PartyBuild"), "PartyBuildButton"));
		// The buy-swipes and out-of-swipes cards are swiped too (right buys or leaves, left leaves).
		GameObject buy = Swipe(Child<Transform>(swiping, "BuySwipesCard"), swiping).gameObject;
		Set(swiping, "BuySwipesCard", buy);
		Set(swiping, "outOfBonusSwipeCard", Swipe(Child<Transform>(swiping, "outOfBonusSwipeCard"), swiping).gameObject);
		Set(swiping, "bonusSwipesText", Child<TMPro.TextMeshProUGUI>(buy.transform, "bonusSwipesText"));
		Set(swiping, "InvitedCharacters", new List<CharacterCard> { null, null, null, null });

		PartyBuildingPanel party = adventure._partyBuildingPanel;
		Set(party, "myQuestCard", Child<QuestCard>(party, "myQuestCard"));
		Set(party, "friendCard", Child<CharacterCard>(party, "friendCard", typeof(Button)));
		Set(party, "InvitedCharacters", new List<CharacterCard> { null, null, null, null });
		// Each catfish card's splat overlay plays the liar sound: its animation event calls PlayCatFishSplash.
		var catfish = new List<CatfishCard>();
		for (int i = 0; i < 4; i++)
		{
			catfish.Add(Child<CatfishCard>(party, "catFishImages"));
			Set(catfish[i], "Overlay", Child<PlayCatFishSplash>(catfish[i], "Overlay").gameObject);
		}
		Set(party, "catFishImages", catfish);

		AdventurePanel feed = adventure._adventurePanel;
		Set(feed, "myQuestCard", Child<QuestCard>(feed, "myQuestCard"));
		Set(feed, "TweetCard", EngineHost.CreatePrefab("TweetCard", typeof(TweetCard)));
		Set(feed, "myParty", new List<CharacterCard> { null, null, null, null, null });
		EncounterOverlay overlay = Child<EncounterOverlay>(feed, "myOverlay");
		overlay.gameObject.SetActive(false);
		var options = new List<EncounterOption>();
		for (int i = 0; i < 5; i++) options.Add(Child<EncounterOption>(overlay, "Option" + i, typeof(Button)));
		Set(overlay, "myButtons", options);
		Set(overlay, "myPortraits", new List<CharacterPortrait> { null });
		Set(overlay, "closeEncounterPanelButton", Child<Button>(overlay, "closeEncounterPanelButton", typeof(Image)));
		// Each result panel carries its title, as its art does; the failure and betrayal lines sit on their panels.
		var results = new Dictionary<string, string> { { "QuestSuccess", "Quest Success!" }, { "QuestBonusSuccess", "Bonus Success!" },
			{ "QuestExtremeSuccess", "Extreme Success!" }, { "QuestFailure", "Quest Failed" }, { "QuestBetrayal", "Betrayed!" } };
		foreach (var r in results)
		{
			QuestResultPanel panel = Child<QuestResultPanel>(feed, r.Key);
			Child<TMPro.TextMeshProUGUI>(panel, "resultTitle").text = r.Value;
			Set(feed, r.Key, panel);
		}
		Set(feed, "QuestFailureText", Child<TMPro.TextMeshProUGUI>(feed.transform.Find("QuestFailure"), "QuestFailureText"));
		Set(feed, "QuestBetrayalText", Child<TMPro.TextMeshProUGUI>(feed.transform.Find("QuestBetrayal"), "QuestBetrayalText"));
		foreach (string bubble in new[] { "introduce", "playerSelection", "playerResponse", "encounterResponse" })
		{
			Image image = Child<Image>(overlay, bubble == "introduce" ? "introduceEncounter" : bubble);
			Set(overlay, image.name, image);
			Set(overlay, bubble + "Text", Child<TMPro.TextMeshProUGUI>(image, bubble + "Text"));
		}
		ForkPanel fork = Child<ForkPanel>(feed, "myForkPanel");
		fork.gameObject.SetActive(false);
		Set(fork, "myCard", Swipe(Child<SwipeCard>(fork, "ForkCard"), fork));
		SpinSpinner spinner = Child<SpinSpinner>(Child<SpinnerPanel>(feed, "mySpinnerPanel"), "mySpinner");
		Set(spinner.transform.parent.GetComponent<SpinnerPanel>(), "mySpinner", spinner);
		spinner.transform.parent.gameObject.SetActive(false);
		Set(spinner, "spinnerSpeed", 20f);
		Set(spinner, "spinnerDecel", 0.2f);
		Set(spinner, "spinnerMinSpeed", 1f);

		PostAdventurePanel post = adventure._postAdventurePanel;
		var cards = new List<CharacterCard>();
		for (int i = 0; i < 5; i++) cards.Add(Child<CharacterCard>(post, "Invited" + i, typeof(Button)));
		Set(post, "invitedCharacters", cards);
		// Each friend chance sits on its card and hides with it.
		Set(post, "friendSuccessChanceRoll", cards.ConvertAll(c => Child<TMPro.TextMeshProUGUI>(c, "friendSuccessChanceRoll")));
		GameObject bribe = Child<Transform>(post, "bribePanel").gameObject;
		Set(post, "bribePanel", bribe);
		Set(post, "bribeCostText", Child<TMPro.TextMeshProUGUI>(bribe.transform, "bribeCostText"));
		CampUpgrader upgrader = Child<CampUpgrader>(post, "myUpgrader");
		upgrader.gameObject.SetActive(false);
		foreach (string list in new[] { "characterSwipeUpgradeButtons", "superLikeUpgradeButtons", "bonusGoldUpgradeButtons", "characterUpgradeButtons" })
			Set(upgrader, list, new List<CampUpgrade> { null, null, null });

		// The feed's emoji missiles: a sprite prefab and a reaction sprite of each kind.
		ColorLibrary colors = Object.FindObjectOfType<ColorLibrary>();
		Set(colors, "emojiMissle", EngineHost.CreatePrefab("EmojiMissle", typeof(SpriteRenderer)));
		colors.positiveSprites.Add(null);
		colors.negativeSprites.Add(null);
	}

	// A swipe card on the card it moves, reporting to the panel; drag distances as the inspector sets them.
	static SwipeCard Swipe(Component card, UIPanel panel)
	{
		SwipeCard swipe = card.GetComponent<SwipeCard>() ?? card.gameObject.AddComponent<SwipeCard>();
		swipe.myPanel = panel;
		swipe.CardToSwipe = (RectTransform)card.transform;
		swipe.clampXShift = 300;
		swipe.decisionBreakPoint = 150;
		return swipe;
	}
}
