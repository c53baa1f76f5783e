// Bestiary, settings, sound, tutorial, tooltips and notices, feedback links:
// the panels start hidden as the scene holds them, the widgets the code reaches sit where the player
// sees them, two-of-a-kind fields each get their own object, list sizes the code indexes.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static partial void MenuParts(MainMenu menu)
	{
		SettingsWindow settings = Made<SettingsWindow>();
		Image background = Child<Image>(settings, "SettingsBackground");
		Image audio = Child<Image>(background, "AudioSettings");
		Set(settings, "SettingsBackground", background);
		Set(settings, "AudioSettings", audio);
		Slider music = Child<Slider>(audio, "musicSlider"), sfx = Child<Slider>(audio, "sfxSlider");
		music.onValueChanged.AddListener(settings.setMusicVolume);
		sfx.onValueChanged.AddListener(settings.setSfxVolume);
		Set(settings, "musicSlider", music);
		Set(settings, "sfxSlider", sfx);
		TMP_Dropdown resolution = Child<TMP_Dropdown>(audio, "myDropDown");
		resolution.onValueChanged.AddListener(i => settings.ChangeResolution(resolution));
		Set(settings, "myDropDown", resolution);
		Set(settings, "vSyncText", Child<TextMeshProUGUI>(audio, "vSyncText"));
		// The loading screen with its tip, which lives on into the game scene.
		Image loading = Child<Image>(settings, "loadingScreen");
		Set(settings, "loadingScreen", loading);
		Set(settings, "loadingBar", Child<Image>(loading, "loadingBar"));
		Set(settings, "tipsText", Child<TextMeshProUGUI>(loading, "tipsText"));
		Set(settings, "myLoadingScreenImages", new List<Sprite> { null, null });
		SoundParts();
		Root<TempFeedbackLinks>();
	}

	static partial void ExtraParts()
	{
		SoundParts();
		BestiaryParts(Made<Bestiary>());
		TutorialParts(Object.FindObjectOfType<TutorialManager>());

		NotificationManager notices = Object.FindObjectOfType<NotificationManager>();
		RectTransform hint = (RectTransform)Child<TextMeshProUGUI>(notices, "myDisplay").transform;
		Set(notices, "myDisplay", hint);
		Set(notices, "description", hint.GetComponent<TextMeshProUGUI>());
		Set(notices, "trophyIcon", Notice(notices, "trophyIcon", "New trophies wait in the trophy room"));
		Set(notices, "traitIcon", Notice(notices, "traitIcon", "New traits in the bestiary"));
		Set(notices, "mapIcon", Notice(notices, "mapIcon", "You have gems to unlock a map"));

		ToolTipManager tips = Object.FindObjectOfType<ToolTipManager>();
		Image tip = Child<Image>(tips, "myToolTip");
		tip.gameObject.SetActive(false);
		Set(tips, "myToolTip", (RectTransform)tip.transform);
		Set(tips, "myBacking", tip);
		Set(tips, "myText", Child<TextMeshProUGUI>(tip, "myText"));

		// Cards grow under the pointer: the swipe cards and the cards of the friends to invite.
		AdventureUIManager adventure = Object.FindObjectOfType<AdventureUIManager>();
		foreach (SwipeCard card in adventure.GetComponentsInChildren<SwipeCard>(true)) card.gameObject.AddComponent<PopUpOnHover>();
		foreach (CharacterCard card in adventure._postAdventurePanel.GetComponentsInChildren<CharacterCard>(true)) card.gameObject.AddComponent<PopUpOnHover>();
	}

	// The scene's own AudioManager (the menu's may still be loaded beside it): swipe sound lists.
	static void SoundParts()
	{
		AudioManager sound = Made<AudioManager>();
		Set(sound, "rightSwipeSounds", new List<AudioClip> { null, null });
		Set(sound, "leftSwipeSounds", new List<AudioClip> { null, null });
	}

	static void BestiaryParts(Bestiary bestiary)
	{
		GameObject open = Child<Button>(bestiary, "activationButton").gameObject;
		open.SetActive(false);
		Set(bestiary, "activationButton", open);
		Image panel = Child<Image>(bestiary, "primaryPanel");
		panel.gameObject.SetActive(false);
		Set(bestiary, "primaryPanel", panel.gameObject);
		GameObject list = new GameObject("TraitButtonParent");
		list.transform.SetParent(panel.transform, false);
		Set(bestiary, "TraitButtonParent", list.transform);
		foreach (string text in new[] { "traitShorthand", "traitMed", "traitLong", "questsCompletedWith", "positiveInteractions", "negativeInteractions", "traitsUnlocked" })
			Set(bestiary, text, Child<TextMeshProUGUI>(panel, text));
		Set(bestiary, "mySlider", Child<Scrollbar>(panel, "mySlider"));
		Set(bestiary, "traitButtonPrefab", EngineHost.CreatePrefab("TraitButton", typeof(Button), typeof(TraitButton)));
	}

	// The tutorial's tips are TutorialEvent assets (Resources/Tutorial, one a field, named after it);
	// the character with its speech bubble shows them; two overlays of pages, hidden until opened.
	static void TutorialParts(TutorialManager tutorial)
	{
		foreach (TutorialEvent tip in Resources.LoadAll<TutorialEvent>("Tutorial")) Set(tutorial, tip.name, tip);
		Image character = Child<Image>(tutorial, "myCharacter");
		Image bubble = Child<Image>(character, "speechBox");
		Set(tutorial, "myCharacter", character);
		Set(tutorial, "speechBox", bubble);
		Set(tutorial, "myTipTextBox", Child<TextMeshProUGUI>(bubble, "myTipTextBox"));
		Set(tutorial, "characterCardOverlay", Overlay(tutorial, "characterCardOverlay",
			"This is an adventurer's profile: race, class, trait, likes and dislikes.", "Their power shows how much they add to a party."));
		Set(tutorial, "likeCharactersOverlay", Overlay(tutorial, "likeCharactersOverlay",
			"Invited! Adventurers who like each other fight better together.", "Keep inviting until you have enough for the quest."));
	}

	static OverlayBubbles Overlay(Component parent, string name, params string[] pages)
	{
		OverlayBubbles overlay = Child<OverlayBubbles>(parent, name);
		overlay.gameObject.SetActive(false);
		var popups = new List<GameObject>();
		for (int i = 0; i < pages.Length; i++)
		{
			TextMeshProUGUI page = Child<TextMeshProUGUI>(overlay, "Page" + i);
			page.text = pages[i];
			popups.Add(page.gameObject);
		}
		Set(overlay, "myPopups", popups);
		return overlay;
	}

	static NotificationIcon Notice(Component parent, string name, string hint)
	{
		NotificationIcon icon = Child<NotificationIcon>(parent, name, typeof(Image));
		Set(icon, "myData", hint);
		return icon;
	}
}
