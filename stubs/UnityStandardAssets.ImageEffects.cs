// Stand-in for UnityStandardAssets.ImageEffects (Standard Assets): plain, runs the game's code without Unity; nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class Blur : MonoBehaviour { }
}
