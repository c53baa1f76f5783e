// The world map, path and trophy room parts of the game scene: panels with the texts that show and
// hide with them, and the trophy shelf's element prefab.
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public static partial class Scenes
{
	static partial void PathParts(PathPanelDisplay pathPanel)
	{
		MapAndPathSelection selection = Object.FindObjectOfType<MapAndPathSelection>();
		Set(selection, "lockedPanelText", Child<TextMeshProUGUI>(Holder(selection, "LockedMapPanel"), "lockedPanelText"));

		foreach (PathDisplay path in pathPanel.GetComponentsInChildren<PathDisplay>())
		{
			Component progress = Holder(path, "progressPanel");
			foreach (string text in new[] { "campTier", "questTier", "curGold", "curProgress", "curTrophy" })
				Set(path, text, Child<TextMeshProUGUI>(progress, text));
			Set(path, "pathLogline", Child<TextMeshProUGUI>(Holder(path, "loglinePanel"), "pathLogline"));
		}

		UIManager ui = Object.FindObjectOfType<UIManager>();
		PlayerStatsUIManager stats = Child<PlayerStatsUIManager>(ui, "PlayerStats");
		Set(stats, "tierUpLevel", Child<TextMeshProUGUI>(Holder(stats, "tierUpPanel"), "tierUpLevel"));
		Transform book = Holder(stats, "storyBookPanel");
		Set(stats, "storyText", Child<TextMeshProUGUI>(book, "storyBook"));
		book.gameObject.SetActive(false); // opens when a node is finished
		// The HUD's friend card is a CharacterCard too: give it its own, or the fill links it to a panel's card.
		Set(stats, "friendCard", Child<CharacterCard>(stats, "friendCard"));

		EndOfPath end = Object.FindObjectOfType<EndOfPath>();
		Component endPanel = Holder(end, "endOfPathPanel");
		foreach (string text in new[] { "endGold", "expValue", "highScoreGold", "endGems", "trophyTitle", "finalStoryText" })
			Set(end, text, Child<TextMeshProUGUI>(endPanel, text));
		Set(end, "trophyImage", Child<Image>(endPanel, "trophyImage"));
		Set(end, "returnToMainMenu", Child<Button>(endPanel, "returnToMainMenu").gameObject);

		Set(Object.FindObjectOfType<TrophyCanvasManager>(), "TrophyUiObject", EngineHost.CreatePrefab("TrophyUiObject", typeof(Image), typeof(TrophyUiElement)));
	}

	// An empty object a panel field points at, set on the owner's field of the same name.
	static Transform Holder(Component owner, string field)
	{
		GameObject panel = new GameObject(field);
		panel.transform.SetParent(owner.transform, false);
		Set(owner, field, panel);
		return panel.transform;
	}
}
