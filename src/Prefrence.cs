using System;

using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Prefrence{//Known Inteentions. Sugar Cookie want to eat something, Sugar cookie want to not eat something, sugar cookie wants to be frinends with food etc...DRINKING?!
    /// <summary>
    /// Sign is what counts: positive means like, zero or negative means not liked.
    /// </summary>
    int prefValue = 0;//Stores how much a character likes or dislikes a particular target
    PrefrenceType myPref = PrefrenceType.Unassigned;//Stores our preference type, Food, Drink, Friend, Equipment, Trait, etc.
    string prefTarget = string.Empty; //Stores our Target for our preference value to modify.

    public Prefrence(PrefrenceType newType, string target, int likeDislike){
        myPref = newType;
        prefTarget = target;
        prefValue = likeDislike;
    }//end Const

    #region Preference Properties
    public PrefrenceType getPrefrenceType{
        get{return myPref;}
    }
    public string getPrefTarget{
        get{return prefTarget;}
        // Settable so getRandomTarget can change a copy's target in place.
        set{prefTarget = value;}
    }
    //Find out if the Character likes or dislikes the given prefTarget
    public bool likesTarget{
        get{
            if(prefValue > 0){return true;}
            else return false;
        }
    }//end LikesTarget
    public int likeDislikeValue{
        get{return prefValue;}
    }
    #endregion

}//End preference
