using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Holds one generated adventurer: real attributes plus an optional set of lied-about ones that the
/// liar fields hold separately, leaving the real values untouched.
/// </summary>
[Serializable]
public class Character {
    //Character Props
    string characterName ="";

    Gender myGender = Gender.unspecified;
    CharacterOccupation characterOccupation = null;
    CharacterAlignment characterAlignment = null;
    CharacterRace characterRace = null;

    float characterCost;
    float characterPowerLevel;

    List<Prefrence> myLikes = new List<Prefrence>();
    List<Prefrence> myDislikes = new List<Prefrence>();
    Trait myTrait = null;

    int myImageIndex;
    
    #region Liar Props
    bool isLiar = false;
    CharacterOccupation liarOccupation = null;
    CharacterAlignment liarAlignment = null;
    CharacterRace liarRace = null;
    float liarPowerLevel = -1;
    /// <summary>
    /// Number of attribute branches in RollForLiar; each branch covers 1/7 of the 0-100 roll, about
    /// 14.3 points.
    /// </summary>
    float liarAttributesToRoll = 7;

    Prefrence liarLike = null;
    int likeToReplace = 0;
    Prefrence liarDislike = null;
    int dislikeToReplace = 0;

    Trait liarTrait = null;
    int myLiarImageIndex;
    #endregion

    bool characterMatch = true;
    bool superLikedCharacter = false;
    bool isAnEx = false;
    bool isPersistantCharacter = false;

    /// <summary>
    /// Order matters: race must exist before the selfie index is looked up, and preferences before
    /// RollForLiar, which reads myLikes and myDislikes.
    /// </summary>
    public Character(CharacterManager myCharMan){ //Builds a tempCharacterObject from a list default attributes

        myGender = assignGender();
        characterName = assignName(myCharMan.getAttPool, myGender);
        characterOccupation = assignOccupation(myCharMan.getAttPool);
        characterAlignment = assignAlignment(myCharMan.getAttPool);
        characterRace = assignRace(myCharMan.getAttPool);
        myImageIndex = GameManager.Instance.getPool.getSelfieID(characterRace.getIdentifier, myGender);

        characterCost = assignCostPercentile();
        characterPowerLevel = assignPowerLevelPercentile();

        myTrait = assingTrait(myCharMan.getTraitPool);

        // Both calls append to the field's own list and hand it back, so each list starts empty
        // here.
        myDislikes = rollPrefrences(myDislikes, -1, myCharMan.getAttPool);
        myLikes = rollPrefrences(myLikes, 1, myCharMan.getAttPool);

        RollForLiar(myCharMan, 30);//Always do this after other personality traits are made
    }//end main constructor
    
    #region Cleaning Methods
    public void CleanCharacter(CharacterManager myCharMan){
        // Swaps the trait for the pool's instance with the same ID so trait comparisons and
        // interactions use the live pool; an unknown ID gets a random trait instead.
        myTrait = myCharMan.getTraitPool.getTraitById(myTrait.getID);
    }
    public void DevHackNewTrait(Trait newTrait){
        myTrait = newTrait;
    }
    #endregion

    #region Character Access
    /// <summary>
    /// The setter stores the raw name; the getter adds the "Ex-Friend " prefix each time it is
    /// read, so writing back a read value from an ex stores the prefix in the name.
    /// </summary>
    public string getName{
        get{
            string tempName = characterName;
            if(isAnEx){
                tempName = "Ex-Friend " + characterName;
            }
            return tempName;
        }
        set{
            characterName = value;
        }
    }
    public CharacterOccupation getClass{
        get{return characterOccupation;}
    }
    public CharacterAlignment getAlignment{
        get{return characterAlignment;}
    }
    public CharacterRace getRace{
        get{return characterRace;}
    }
    public Gender getGender{
        get{return myGender;}
    }
    /// <summary>
    /// Power is tier * 10 * the 0.75-1.25 multiplier, floored; tier 2 with 1.1 gives 22.
    /// </summary>
    public int getCharacterPower(int tier){
        return Mathf.FloorToInt(tier * 10 * characterPowerLevel);
    }
    public int getTempImageIndex{
        get{
            return myImageIndex;
        }
    }
    public int getLiarImageIndex{
        get{
            return myLiarImageIndex;
        }
    }
    /// <summary>
    /// Cost builds on floored power: tier 2, power 22, cost multiplier 0.8 gives floor(176) = 176.
    /// </summary>
    public int getCharacterCost(int tier){
        return Mathf.FloorToInt(getCharacterPower(tier) * 10 * characterCost);
    }
    public string getChracterTrait{
        get{return myTrait.getName;}
    }
    public List<Prefrence> getLikes{
        get{return myLikes;}
    }
    public List<Prefrence> getDislikes{
        get{return myDislikes;}
    }
    public Trait getTrait{
        get{return myTrait;}
    }
    public int getCharacterPowerFriend{
        // Same formula as getCharacterPower but with the player's friend tier, plus a flat tavern
        // bonus added after flooring.
        get{
            return Mathf.FloorToInt(GameManager.Instance.getPlayer.getFriendTier * 10 * characterPowerLevel)
            + GameManager.Instance.getTavern.getBonusCharacterUpgrades; //The bonus upgrades for characters. Add things here if you make more
        }
    }
    public bool isEx{
        get{return isAnEx;}
    }
    #region Character Liar Access
    public bool isCharacterLiar{
        get{return isLiar;}
    }
    public CharacterOccupation getLiarClass{
        get{return liarOccupation;}
    }
    public CharacterAlignment getLiarAlignment{
        get{return liarAlignment;}
    }
    public CharacterRace getLiarRace{
        get{return liarRace;}
    }
    public Prefrence getLiarLike{
        get{return liarLike;}
    }
    public int getLikeToReplace{
        get{return likeToReplace;}
    }
    public Prefrence getLiarDislike{
        get{return liarDislike;}
    }
    public int getDislikeToReplace{
        get{return dislikeToReplace;}
    }
    public Trait getLiarTrait{
        get{return liarTrait;}
    }
    /// <summary>
    /// liarPowerLevel stays -1 unless the power branch rolled, which gives a negative result, e.g.
    /// tier 2 gives -20.
    /// </summary>
    public int getLiarPowerLevel(int tier){
        return Mathf.FloorToInt(tier * 10 * liarPowerLevel);
    }
    #endregion Character Liar Access
    #endregion

    #region Character Actions
    /// <summary>
    /// A super like counts as a match whatever characterMatch holds; the setter only writes
    /// characterMatch.
    /// </summary>
    public bool isMatch{
        get{
            if(superLikedCharacter || characterMatch){return true;}
            else{return false;}
        }
        set{characterMatch = value;}
    }
    public bool superLiked{
        get{return superLikedCharacter;}
        set{superLikedCharacter = value;}
    }
    public void MakeCharacterEx(){
        isAnEx = true;
    }
    /// <summary>
    /// Each hit picks one of seven attributes to falsify and rolls again at 60%, so the starting
    /// 30% gives on average about 0.75 lies, and several lies can overwrite the same attribute.
    /// </summary>
    public void RollForLiar(CharacterManager charMan, int chanceOfLiar){//Recursive funciton, takes a percent and rolls that value, success calls recursion again at a 60 percent chance
        float roll = UnityEngine.Random.Range(0, 100);
        if(roll < chanceOfLiar){
            isLiar = true;
            roll = UnityEngine.Random.Range(0, 100);
            // 1 / liarAttributesToRoll is float division because the field is a float; with
            // integer operands every threshold would be 0.
            if(roll < 100 * (1 / liarAttributesToRoll)){
                liarOccupation = assignOccupation(charMan.getAttPool);
                // Draws again until the fake differs, which needs the pool to hold at least two
                // entries or the loop never ends.
                while(liarOccupation == characterOccupation){
                    liarOccupation = assignOccupation(charMan.getAttPool);
                }
            }else if(roll < 100 * (2 / liarAttributesToRoll)){
                liarAlignment = assignAlignment(charMan.getAttPool);
                while(liarAlignment == characterAlignment){
                    liarAlignment = assignAlignment(charMan.getAttPool);
                }
            }else if (roll <  100 * (3 / liarAttributesToRoll)){
                liarRace = assignRace(charMan.getAttPool);
                while(liarRace == characterRace){
                    liarRace = assignRace(charMan.getAttPool);
                }//End other race Build
                myLiarImageIndex = GameManager.Instance.getPool.getSelfieID(liarRace.getIdentifier, myGender);
            }else if(roll < 100 * (4 / liarAttributesToRoll)){//Like Building 
                if(myLikes.Count > 0){
                    likeToReplace = UnityEngine.Random.Range(0, myLikes.Count);//Gets me a randome food from the foods I like
                    // Range(1,2) always returns 1, so only the replace-target path below runs.
                    int likeRoll = UnityEngine.Random.Range(1,2);//Decides wether the liar will keep the prefrence but make it the opposite or replace the pref target with another target.
                    if(likeRoll == 0){
                        liarLike = new Prefrence(myLikes[likeToReplace].getPrefrenceType, myLikes[likeToReplace].getPrefTarget, myLikes[likeToReplace].likeDislikeValue * -1);
                    }else{
                        liarLike = getRandomTarget(myLikes[likeToReplace], charMan);
                        while(liarLike.getPrefTarget == myLikes[likeToReplace].getPrefTarget){//repeats until the liar is different from the same target of the preferance
                            liarLike = getRandomTarget(myLikes[likeToReplace], charMan);
                        }//end while
                    }
                }else{//fail to Like, redoes the method
                    // No like to falsify, so a lie is forced elsewhere at 100%; the 60% roll below
                    // still follows as well.
                    RollForLiar(charMan, 100);
                }//End Like Building
            }else if(roll < 100 * (5 / liarAttributesToRoll)){//Dislike Building 
                if(myDislikes.Count > 0){
                    dislikeToReplace = UnityEngine.Random.Range(0, myDislikes.Count);//Gets me a randome food from the foods I dislike
                    int likeRoll = UnityEngine.Random.Range(1,2);//Decides wether the liar will keep the prefrence but make it the opposite or replace the pref target with another target.
                    if(likeRoll == 0){
                        liarDislike = new Prefrence(myDislikes[dislikeToReplace].getPrefrenceType, myDislikes[dislikeToReplace].getPrefTarget, myDislikes[dislikeToReplace].likeDislikeValue * -1);
                    }else{
                        liarDislike = getRandomTarget(myDislikes[dislikeToReplace], charMan);
                    }
                }else{//fail to dislike, redoes the method
                    RollForLiar(charMan, 100);
                }//End Dislike Building
            }else if(roll < 100 * (6 / liarAttributesToRoll)){
                liarTrait = assingTrait(charMan.getTraitPool);
            }else if (roll < 100 * (7 / liarAttributesToRoll)){
                liarPowerLevel = assignPowerLevelPercentile();
            }

            RollForLiar(charMan, 60);//after a roll and modification is done, roll again at a 60 percent chance
        }
        else{return;}
    }//end Rollliar
    #endregion Character Actions

    //Random Generator Funcitons//////////////////////////////////////////////////////////////////////////
    #region Generation Methods
    Gender assignGender(){
        Gender tempGender = Gender.unspecified;
        // Int range 0-99 where only 51-99 count as male, giving 49% male and 51% female.
        int ran = UnityEngine.Random.Range(0, 100);
        if(ran > 50){tempGender = Gender.male;}
        else{tempGender = Gender.female;}
        return tempGender;
    }
    string assignName(AttributePool myPool, Gender myGender){
        string name = "error";
            switch(myGender){
                case Gender.male:
                    // Int Random.Range excludes its max, so any index in the list can be drawn; an
                    // empty list throws.
                    name = myPool.getMaleNames[UnityEngine.Random.Range(0, myPool.getMaleNames.Count)];
                break;
                case Gender.female:
                    name = myPool.getFemaleNames[UnityEngine.Random.Range(0, myPool.getFemaleNames.Count)];
                break;
                default:
                    name = myPool.getMaleNames[UnityEngine.Random.Range(0, myPool.getMaleNames.Count)];
                break;
            }//end switch
        return name;
    }//End AssignCharacterName
    CharacterOccupation assignOccupation(AttributePool myPool){
        return myPool.getRandomOccupation;
    }//end assignClass
    CharacterAlignment assignAlignment(AttributePool myPool){
        return myPool.getRandomAlignment;
    }//end assignAligmnet
    CharacterRace assignRace(AttributePool myPool){
        return myPool.getRandomRace;
    }//end assignrace

    /// <summary>
    /// Float Random.Range includes both ends, so 1.25 itself can come up.
    /// </summary>
    float assignPowerLevelPercentile(){
        //Picks between 75 and 125 percent
        return UnityEngine.Random.Range(.75f, 1.25f);
    }//end assignPowerLevel
    float assignCostPercentile(){
        return UnityEngine.Random.Range(.75f, 1.25f);
    }//End AssignCost

    Trait assingTrait(TraitPool myPool){
        return myPool.getRandomTrait;
    }
    #endregion

    #region Building Prefrences
    /// <summary>
    /// Appends and returns the passed list; the odds are 40% occupation, 12% alignment and 40%
    /// race, at most one each, and zero preferences is possible.
    /// </summary>
    public List<Prefrence> rollPrefrences(List<Prefrence> ListToFill, int likeDislikeValue, AttributePool myPool){
        //First Statement, Roll for a Class Preference and set it if needed
        int rollForPref = UnityEngine.Random.Range(0,100);
        if(rollForPref < 40){
            ListToFill.Add(new Prefrence(PrefrenceType.Occupation, assignOccupation(myPool).getIdentifier, likeDislikeValue));
        }//End Occupation Pref Build

        //Second Statement, Roll for a Alignment Preference and set it if needed
        rollForPref = UnityEngine.Random.Range(0,100);
        if(rollForPref < 12){
            Prefrence alignPref = new Prefrence(PrefrenceType.Alignment, assignAlignment(myPool).getIdentifier, likeDislikeValue);
            ListToFill.Add(alignPref);
        }//End Alignment Pref Build

        rollForPref = UnityEngine.Random.Range(0,100);//Third Statement, Roll for a Race Preference and set it if needed
        if(rollForPref < 40){
            ListToFill.Add(new Prefrence(PrefrenceType.Race, assignRace(myPool).getIdentifier, likeDislikeValue));
        }//End Race Pref Build
        return ListToFill;
    }//End Roll Preference
    public Prefrence getRandomTarget(Prefrence refPref, CharacterManager charMan){//Returns a random attribute based on the provided reference pref.
        // A copy, so the caller's preference keeps its target; the type's loop below then draws
        // until the target differs.
        Prefrence tempPref = new Prefrence(refPref.getPrefrenceType, refPref.getPrefTarget, refPref.likeDislikeValue);
        if(tempPref.getPrefrenceType == PrefrenceType.Alignment){
            while(refPref.getPrefTarget == tempPref.getPrefTarget){
                tempPref.getPrefTarget = assignAlignment(charMan.getAttPool).getIdentifier;
            }//end while
        }else if(tempPref.getPrefrenceType == PrefrenceType.Occupation){
            while(refPref.getPrefTarget == tempPref.getPrefTarget){
                tempPref.getPrefTarget = assignOccupation(charMan.getAttPool).getIdentifier;
            }//end while
        }else if(tempPref.getPrefrenceType == PrefrenceType.Race){
            while(refPref.getPrefTarget == tempPref.getPrefTarget){
                tempPref.getPrefTarget = assignRace(charMan.getAttPool).getIdentifier;
            }//end while
        }
        return tempPref;
    }//end LiarAttChange
    #endregion
}//end Class CHaracter
