/*
 * Adventure subtype for the tutorial, built from the game manager.
 */
using UnityEngine;

public class TutorialAdventure : Adventure
{
    public TutorialAdventure(GameManager myGm) : base(myGm)
    {

    }
}
