/*
 * The base for rollable path entries: an id and a roll chance that only subclasses set while
 * parsing.
 */
using UnityEngine;

public class RollableObject 
{
    public int myID { get; protected set; }
    public int chanceToRoll { get; protected set; }
}
