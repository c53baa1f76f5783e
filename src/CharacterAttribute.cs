using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

/* 
This is the base for the Adventurers Class, Alignment and Race, no need for real OOP at this time, just use this
to wrap the base character attribute up into usable chunks
*/
[Serializable]
public class CharacterAttribute{

    /// <summary>
    /// Preferences and liar checks compare by this identifier string, not by object.
    /// </summary>
    protected string identifier = string.Empty;//allows the break up of npc attributes for relationship building.
    protected List<string> likeStrings = new List<string>();
    protected List<string> dislikeStrings = new List<string>();
    protected List<string> genericStrings = new List<string>();


    //Basic Constructor for the Character Attribute
    public CharacterAttribute(){
    }

    #region Acess Properties
    public string getIdentifier{
        get{return identifier;}
    }
    public string getRandomFillerString{
        // An empty list throws here; a field split from an empty string still holds one empty
        // entry.
        get{return genericStrings[UnityEngine.Random.Range(0, genericStrings.Count)];}
    }
    public string getRandomLikeString{
        get{return likeStrings[UnityEngine.Random.Range(0, likeStrings.Count)];}
    }
    public string getRandomDislikeString{
        get{return dislikeStrings[UnityEngine.Random.Range(0, dislikeStrings.Count)];}
    }
    #endregion
}//end CharacterAttribute
