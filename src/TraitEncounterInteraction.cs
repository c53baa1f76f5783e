/*
 * Holds one trait's response to an encounter: a morale value and parallel lists of descriptions
 * and responses parsed from a caret-separated string. Reading getInteractionDesc picks a random
 * description and remembers its index, and getResponseDesc returns the response at that same
 * index, so the description has to be read first for the pair to match.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TraitEncounterInteraction
{
    private int myValue;
    private int myId;
    /// <summary>
    /// Starts at 0 and is only changed by getInteractionDesc, so a response read before any
    /// description uses index 0.
    /// </summary>
    private int lastChosenInteraction;
    private List<string> myDescriptions = new List<string>();
    private List<string> myResponses = new List<string>();

    /// <summary>
    /// Format is "value^desc:desc^resp:resp". The value is stored times ten, and data with no
    /// description gives one fallback description.
    /// </summary>
    public TraitEncounterInteraction(string myData, int interactionID)
    {
        myId = interactionID;
        myValue = 0;
        if (myData.Length > 0)
        {

            string[] myInitialSplit = myData.Split('^');
            try
            {
                myValue = int.Parse(myInitialSplit[0]);
                // Example: "3^Run:Hide^Phew:" stores value 30, descriptions Run and Hide, and
                // responses Phew and an empty string.
                myValue *= 10;
            }
            catch
            {
                myValue = 0;
                Debug.LogError("cannot parse " + myInitialSplit[0] + " as an int in : " + myData);
            }

            try
            {
                // Without a '^' the index throws and the catch logs it, leaving the descriptions
                // empty for the fallback below.
                string[] myDescriptionSplit = myInitialSplit[1].Split(':');

                for (int i = 0; i < myDescriptionSplit.Length; i++)
                {
                    if (myDescriptionSplit[i].Length > 0)
                    {
                        myDescriptions.Add(myDescriptionSplit[i]);
                    }
                }

                if (myInitialSplit.Length > 2)
                {
                    string[] myResponseSplit = myInitialSplit[2].Split(':');

                    // Empty responses are kept, so each stays at its description's index.
                    for (int i = 0; i < myResponseSplit.Length; i++)
                    {
                        myResponses.Add(myResponseSplit[i]);
                    }
                }
            }
            catch
            {
                Debug.LogError("Cannot split on " + myInitialSplit[0] + " properly in " + myData);
            }
        }
        if (myDescriptions.Count == 0)
        {
            myDescriptions.Add("I'm not really sure what to do in this situation");
        }
    }

    public int getInteractionValue
    {
        get
        {
            return myValue;
        }
    }

    public string getInteractionDesc
    {
        get
        {
            lastChosenInteraction = UnityEngine.Random.Range(0, myDescriptions.Count);
            return myDescriptions[lastChosenInteraction];
        }
    }

    public int getID
    {
        get
        {
            return myId;
        }
    }

    public string getResponseDesc
    {
        get
        {
            // If Hide (index 1) was the last description, its response is empty, so the fallback
            // line is returned; an index past the responses returns it too.
            if (myResponses.Count  > lastChosenInteraction && myResponses[lastChosenInteraction] != string.Empty)
            {
                return myResponses[lastChosenInteraction];
            }
            else
            {
                return "The party has no strong feelings one way or the other";
            }
        }
    }
    
}
