using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

/* 
This is a standard Adventurers Class (fighter, rogue, etc) no need for real OOP at this time, just use this
to wrap the base character attribute up into usable chunks
*/
[Serializable]
public class CharacterOccupation : CharacterAttribute{

    /// <summary>
    /// Same '^' and ':' layout as the other attribute types; a short record throws.
    /// </summary>
    public CharacterOccupation(string myData){//Builds a CharacterOccupation using the Unparsed version from the CharacterAttributes.txt
        //Split Unparsed Data
        string[] data = myData.Split('^');
        identifier = data[0];

        //Store each character string catagory to its own list

        genericStrings.AddRange(data[1].Split(':'));//Store System Generics

        likeStrings.AddRange(data[2].Split(':'));//Store Likes

        dislikeStrings.AddRange(data[3].Split(':'));//Store Dislikes

    }
}//end CharacterOccupation
