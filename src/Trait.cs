using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Trait{//This Objects govern both the character personalities by building their interactions, and also govern the quest that the characters can come accross.

    private string traitName = "error";
    private int traitID = -1;
    /// <summary>
    /// Index i in this list holds the interaction with trait ID i + 100.
    /// </summary>
    private List<TraitTraitInteraction> myInteractions = new List<TraitTraitInteraction>();//Holds a list of interactions between Dom(_this) and all possible other traits (aka subs).
    //Don't need a list of trait-quest interactions because an Ids should be the same as the quest unlock bonus identifier.

    //Constructors
    public Trait(string myName, int index){//Builds a pure info trait. Only uses name/ID PUrely for trait.
        traitName = myName;
        traitID = index;
        //No interactions are set pure info forces these to be set up later in the pool build.
    }//end

    public Trait(string unparsedData){
        traitName = "error";
        traitID = -1;
        myInteractions = new List<TraitTraitInteraction>();
        // Tab-separated: ID, name, then one interaction per column in trait ID order.
        string[] data = unparsedData.Split("\t".ToCharArray());

        // A bad ID keeps the name "error", ID -1 and no interactions.
        try{traitID = Int32.Parse(data[0]);}
        catch{
            Debug.LogError("Unable to parse trait value of " + data[0]);
            return;
        }
        traitName = data[1];
        for(int i = 2; i < data.Length; i++){
            myInteractions.Add(new TraitTraitInteraction(data[i], (i - 2) + 100));
            //make an interaction with the index
        }//end for
    }//end second constructor

    //Properties
    public List<TraitTraitInteraction> getInteractions{
        get{return myInteractions;}
    }//end myInteractions
    public TraitTraitInteraction getInteraction(Trait otherTrait){
        // Traits are assumed numbered from 100 in the same order as the data columns; other IDs
        // throw.
        return myInteractions[otherTrait.getID - 100];
    }//end Interacttion

    #region Names and Indecies
    public string getName{//The name/title of the trait.
        get{return traitName;}
    }
    public int getID{//Gets the ID for referencing inside the dynamic pools
        get{return traitID;}
    }
    #endregion
}//end Trait
