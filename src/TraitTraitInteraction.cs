using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

//Stands for trait inteaction. Holds an array of trait interactions betwene 2 traits.
[Serializable]
public class TraitTraitInteraction{

    private int myInteractionValue;
    private List<string> myInteractionDescriptions = new List<string>();
    private int traitInteractionID;

    public TraitTraitInteraction(string unparsedInteractionValue, int interactionID){
        traitInteractionID = interactionID;
        // Parses "value^desc:desc"; a bad value leaves 0, and a missing '^' gives the fallback
        // description below.
        if(unparsedInteractionValue != string.Empty){
            string[] data = unparsedInteractionValue.Split('^');
            //Parse Interaction Value.
            try{myInteractionValue = Int32.Parse(data[0]);}
            catch{Debug.LogError("error parsing " + data[0] + " to an int");}

            //Store the descriptions into an list
            string[] descriptions = data.Length > 1 ? data[1].Split(':') : new string[0];
            for(int i = 0; i < descriptions.Length; i++){
                myInteractionDescriptions.Add(descriptions[i]);
            }

        }
        if(myInteractionDescriptions.Count == 0){//pure and unfilled data pass
            // Gives the random description getter one entry, so it does not throw for empty
            // columns.
            myInteractionDescriptions.Add("Temp Trait Interaction, hardcoded in the Trait Object");
        }
    }//End constructor

    //Property Access to the Value of the Interaction and the Descriptions
    public string getInteractionDescription{//A random description of the interaction.
        get{return myInteractionDescriptions[UnityEngine.Random.Range(0, myInteractionDescriptions.Count)];}
    }
    public int getInteractionValue{//The value of the interaction
        get{return myInteractionValue;}
    }
    public int getInteractionID{
        get{return traitInteractionID;}
    }


}//End TraitInteraction
