// The two scenes, as Unity's scene files would hold them: each builder makes the scene's root objects
// with their real components and sets only what the scene fill cannot (IDs that match the data, list
// sizes, which object a panel's RectTransform is, the widgets beside a script).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene(0, MainMenuScene);
		EngineHost.RegisterScene(1, GameScene);
	}

	static T Root<T>(string name = null, params Type[] with) where T : Component
	{
		GameObject go = new GameObject(name ?? typeof(T).Name);
		foreach (Type t in with) go.AddComponent(t);
		return go.AddComponent<T>();
	}

	static T Child<T>(Component parent, string name, params Type[] with) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		foreach (Type t in with) go.AddComponent(t);
		return go.AddComponent<T>();
	}

	// The builder's own object of a type, not an older one that DontDestroyOnLoad kept from the scene before.
	static T Made<T>() where T : Component
	{
		return (T)EngineHost.ActiveComponents(typeof(T)).Last();
	}

	// A field the inspector sets, private or not.
	static void Set(object target, string field, object value)
	{
		Field(target.GetType(), field).SetValue(target, value);
	}

	public static System.Reflection.FieldInfo Field(Type type, string field)
	{
		for (Type t = type; t != null; t = t.BaseType)
		{
			var f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			if (f != null) return f;
		}
		throw new ArgumentException(field);
	}

	static void MainMenuScene()
	{
		Root<Camera>("Main Camera").tag = "MainCamera";
		Root<AudioManager>();
		Root<SettingsWindow>(null, typeof(Canvas));
		MainMenu menu = Root<MainMenu>();
		menu.continueButton = Child<TMPro.TextMeshProUGUI>(menu, "continueButton", typeof(UnityEngine.UI.Button)).gameObject;
		menu.continueButton.GetComponent<TMPro.TextMeshProUGUI>().text = "Continue";
		MenuParts(menu);
	}

	static void GameScene()
	{
		Root<Camera>("Main Camera", typeof(WorldSelectCameraIdentifier)).tag = "MainCamera";
		Root<TrophySceneCamera>(null, typeof(Camera));
		Root<AudioManager>();
		Root<CustomDebugger>();
		Root<AchievementChecker>();
		Root<ColorLibrary>();
		Root<GameManager>();
		Root<UIManager>(null, typeof(Canvas));
		Root<MapAndPathSelection>();
		WorldSwiping world = Root<WorldSwiping>();
		// The third is the map of the DLC pack in Data/DLC: it spawns only when the pack is loaded.
		Set(world, "myMaps", new List<GameObject> { MapPrefab("001", "Easy", "101", "102"), MapPrefab("002", "Hard", "201", "202"), MapPrefab("003", "Medium", "301", "302") });
		PathPanelDisplay pathPanel = Root<PathPanelDisplay>();
		var pathDisplays = new List<PathDisplay>();
		for (int i = 0; i < 2; i++) pathDisplays.Add(Child<PathDisplay>(pathPanel, "PathDisplay" + i, typeof(UnityEngine.UI.Button)));
		Set(pathPanel, "PathDisplayObjs", pathDisplays);
		Root<MetaPlayerStats>();
		AdventureUIManager adventure = Root<AdventureUIManager>(null, typeof(Canvas));
		adventure._merchantPanel = Panel<MerchantPanel>(adventure);
		adventure.QuestPanel = (RectTransform)(adventure._questPanel = Panel<QuestPanel>(adventure)).transform;
		adventure.SwipingPanel = (RectTransform)(adventure._swipingPanel = Panel<SwipingPanel>(adventure)).transform;
		adventure.PartyBuildindPanel = (RectTransform)(adventure._partyBuildingPanel = Panel<PartyBuildingPanel>(adventure)).transform;
		adventure.AdventurePanel = (RectTransform)(adventure._adventurePanel = Panel<AdventurePanel>(adventure)).transform;
		adventure.PostAdventurePanel = (RectTransform)(adventure._postAdventurePanel = Panel<PostAdventurePanel>(adventure)).transform;
		Root<EndOfPath>();
		PathIcons icons = Root<PathIcons>();
		GameObject nodeIcon = EngineHost.CreatePrefab("NodeIcon");
		Child<SpriteRenderer>(nodeIcon.transform, "Icon");
		Set(icons, "nodeIcon", nodeIcon);
		Set(icons, "playerIcon", EngineHost.CreatePrefab("PlayerIcon", typeof(MapCharacter)));
		Root<TavernIdentifier>();
		Root<NotificationManager>();
		Root<ToolTipManager>();
		Root<TrophyCanvasManager>();
		Root<Bestiary>();
		Root<TutorialManager>();
		Root<ModalWindowManager>();
		PathParts(pathPanel);
		AdventureParts(adventure);
		ExtraParts();
	}

	// The scene parts of each job group, where they need more than the roots above.
	static partial void MenuParts(MainMenu menu);
	static partial void PathParts(PathPanelDisplay pathPanel);
	static partial void AdventureParts(AdventureUIManager adventure);
	static partial void ExtraParts();
	// What a developer drags into the inspector of a tool dropped into the scene (`add`).
	public static partial void ToolParts(Component tool);

	// A panel of the adventure, hidden until the adventure opens it.
	static T Panel<T>(Component parent) where T : Component
	{
		T panel = Child<T>(parent, typeof(T).Name);
		panel.gameObject.SetActive(false);
		return panel;
	}

	// A world map as its prefab holds it: the map's id, its title and its paths, each with three primary nodes on splines.
	static GameObject MapPrefab(string mapID, string difficulty, params string[] pathIDs)
	{
		GameObject prefab = EngineHost.CreatePrefab("Map" + mapID, typeof(WorldMap));
		WorldMap map = prefab.GetComponent<WorldMap>();
		Set(map, "mapID", mapID);
		Set(map, "mapDifficulty", difficulty);
		foreach (string pathID in pathIDs)
		{
			PathMap path = Child<PathMap>(map, "Path" + pathID);
			Set(path, "PathID", pathID);
			var nodes = new List<PathMapNode>();
			for (int i = 0; i < 3; i++)
			{
				PathMapNode node = Child<PathMapNode>(path, "Node" + i, typeof(BezierSpline));
				node.transform.localPosition = new Vector3(100 * i, 50 * i, 0);
				nodes.Add(node);
			}
			Set(path, "PathPrimaryNodes", nodes);
			map.myPaths.Add(path);
		}
		return prefab;
	}
}
