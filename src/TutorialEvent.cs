/*
 * Tip asset: bubble sprite, text, position as fractions of the screen rect, and character images,
 * one picked at random per display.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "TutorialEvent", menuName = "Tutorial/Event", order = 1)]
public class TutorialEvent : ScriptableObject
{
    public Sprite myBacking;
    public string myText;
    public Vector2 positionPercentiles = Vector2.zero;
    public List<Sprite> myCharacaterImages = new List<Sprite>();
}
