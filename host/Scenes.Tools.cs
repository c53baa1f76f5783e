// Developer tools dropped into the running game by `add`: the assets their inspector holds,
// which the fill cannot make.
using UnityEngine;

public static partial class Scenes
{
	public static partial void ToolParts(Component tool)
	{
		var shooter = tool as CharacterRandomizer;
		if (shooter == null) return;
		// A character model prefab (a model imports with its Animator) and the override controller with its clip.
		shooter.MaleHumans = new[] { EngineHost.CreatePrefab("MaleHuman", typeof(Animator)) };
		shooter.myAnimator = new AnimatorOverrideController { animationClips = new[] { new AnimationClip { name = "taco" } } };
	}
}
