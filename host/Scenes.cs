// The two scenes, as Unity's scene files would hold them: each builder makes the scene's root objects
// with their real components and sets only what the scene fill cannot (IDs that match the data, list
// sizes, which object a panel's RectTransform is, the widgets beside a script).
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene(0, "MainMenu", MainMenuScene);
		EngineHost.RegisterScene(1, "Game", GameScene);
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

	static void MainMenuScene()
	{
		Root<Camera>("Main Camera").tag = "MainCamera";
		Root<AudioManager>();
		Root<SettingsWindow>(null, typeof(Canvas));
		Root<MainMenu>();
	}

	static void GameScene()
	{
		Root<Camera>("Main Camera", typeof(WorldSelectCameraIdentifier)).tag = "MainCamera";
		Root<TrophySceneCamera>(null, typeof(Camera));
		Root<AudioManager>();
		Root<CustomDebugger>();
		Root<ColorLibrary>();
		Root<GameManager>();
		Root<UIManager>(null, typeof(Canvas));
		Root<MapAndPathSelection>();
		Root<WorldSwiping>();
		Root<MetaPlayerStats>();
		Root<AdventureUIManager>(null, typeof(Canvas));
		Root<EndOfPath>();
		Root<PathIcons>();
		Root<TavernIdentifier>();
		Root<NotificationManager>();
		Root<ToolTipManager>();
		Root<TrophyCanvasManager>();
		Root<Bestiary>();
		Root<TutorialManager>();
		Root<ModalWindowManager>();
	}
}
