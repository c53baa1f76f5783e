using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

//This class holds the dynamic pool of Traits. This class will play a large part in character generation by holding a SOT arrary.
//The Master Trait Pool is built from the TraitInteractionNameData.txt and Uses the TraitID, Trait Name, and the array that is 
//Traits Trait Interactions. 
public class TraitPool{
    /// <summary>
    /// Every parsed trait sits here, locked or not, so lookup by ID works for all of them.
    /// </summary>
    private List<Trait> myTraits = new List<Trait>();// Once the list is made up,also use it to hold all the traits for the trait pool.
    private List<Trait> unlockedTraits = new List<Trait>();//Holds the traits that are avalible to bet by default.
    /// <summary>
    /// Drawing without replacement gives unique traits until this runs out, then draws repeat from
    /// unlockedTraits.
    /// </summary>
    private List<Trait> initialTraitPool = new List<Trait>();//Works much like the character pool, randomly removes objects from this list so the player recives a 'random' trait, unless the trait was removed or they have alrady used them all.
    private List<Trait> lockedTraits = new List<Trait>();//Holds the traits that are unavaliblie to use. To parse the traits, a second data file is loaded, this storess the above two bullets that loads from the player save file.

    //Constructors

    //ParseData version
    public TraitPool(string[] traitString, string[] traitLocking, int playerLevel){//First version, reconstructing trait info after the player data has been loaded
        ParseData(traitString, traitLocking, playerLevel);
    }//end Constructor Traits.

    //Trait Access 
        public List<Trait> getTraits{
            get{return myTraits;}//Returns a list of traits that are pulled from the Trait Data Loaded From file.
        }//end Trait
    //Secondary Trait Lists
        public List<Trait> getLockedTraits{//Feches a list of traits that are not yet unlocked for npc generation or being bet with.
            get{return lockedTraits;}
        }//End

    //Trait Distribution
    public Trait getRandomTrait{//Picks a random trait out of the inital bet pool unless it is depleted, then it evenly disturbutes MT choices
        get{
            if(myTraits.Count == 0){Debug.LogError("Something is trying to get traits before the trait pool has pased and created any"); return null;}
            Trait returnTrait = null;
            if(initialTraitPool.Count > 0){
                returnTrait = initialTraitPool[Random.Range(0,initialTraitPool.Count)];
                initialTraitPool.Remove(returnTrait);
            }else{
                // If no trait is unlocked this throws, since the list is empty.
                returnTrait = unlockedTraits[Random.Range(0,unlockedTraits.Count)];
            }
            return returnTrait;
        }//end get
    }//End getRandomTrait

    public Trait getTraitById(int id){
        Trait myTrait = null;
        for(int i =0; i < myTraits.Count; i++){
            if(myTraits[i].getID == id){
                myTrait = myTraits[i];
            }
        }//end for
        // Unknown IDs fall back to a random trait, and that draw uses up a unique one from the
        // initial pool.
        if(myTrait == null){Debug.LogError("WARNING! Trait with ID " + id + " is unable to be loaded, careful! currently replacing with random trait"); myTrait = getRandomTrait;}
        return myTrait;
    }

    //Build this List on Loading the Scene when Starting after SPlash
    public void ParseData(string[] stringToParse, string[] lockData, int playerLevel){//Called if pulling from a File. Loads a string[] array with the tavern storyData

        //After Loading the data from file, create the list for for what traits are unlocked/locked
        Dictionary<int, int> lockDictonary = new Dictionary<int, int>();

        string[] tempLocks;
        int tempTraitID = 0;
        int tempUnlockLevel = 0;
        for(int i = 0; i < lockData.Length; i++){
            tempLocks = lockData[i].Split('^');
            //Trim and Parse the string Int Data
            if(int.TryParse(tempLocks[(int)TraitBonusParams.Id], out tempTraitID)){
                if(tempLocks.Length > 1 && int.TryParse(tempLocks[(int)TraitBonusParams.Level], out tempUnlockLevel)){
                    // Dictionary.Add throws on a duplicate trait ID and aborts the whole parse; a
                    // line without '^' is logged below.
                    lockDictonary.Add(tempTraitID, tempUnlockLevel);
                }else{Debug.LogError("something went wrong while parsing trait bonus data at line of " + lockData[i]);}
            }else{Debug.LogError("something went wrong while parsing trait bonus data at line of " + lockData[i]);}
        }//end for
        //With Two lists Loaded, build the trait list
        for(int i = 0; i < stringToParse.Length; i++){
            try{
                Trait tempTrait = new Trait(stringToParse[i]);
                // Unlocked only with a lock entry whose level is at most the player level; traits
                // with no entry are locked.
                if(lockDictonary.ContainsKey(tempTrait.getID) && lockDictonary[tempTrait.getID] <= playerLevel){
                    myTraits.Add(tempTrait);
                    initialTraitPool.Add(tempTrait);
                    unlockedTraits.Add(tempTrait);
                }else{
                    myTraits.Add(tempTrait);
                    lockedTraits.Add(tempTrait);
                }
            }catch{
                Debug.LogError("Unable to parse trait at index " + i + " with string of " + stringToParse[i]);
            }
        }//end for i

    }//End ParseData
}//End TraitPool


/*This exists for future expansion of the other persont to person interactions.*/
public class TraitQuestInteraction{

}//End TraitQuestInterage
