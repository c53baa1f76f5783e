/*
 * Turns encounter rows into a pool of Encounter objects and serves them by ID or at random.
 * Profile rows are parsed first into a dictionary keyed by ID, then each encounter is matched
 * against that dictionary as it is created.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
public class EncounterPool
{
	List<Encounter> myEncounterPool = new List<Encounter>();
	Dictionary<int, EncounterBonusData> myBonusData = new Dictionary<int, EncounterBonusData>();
	public EncounterPool(string[] encounterTypes, string[] encounterBonusData)
    {
		// The dictionary must be filled before encounters are generated, or every lookup below
		// would miss. A duplicate profile ID throws from Dictionary.Add.
		ParseBonusDataDictionary(encounterBonusData);
		myEncounterPool = genrateEncounters(encounterTypes);
    }
	public List<Encounter> genrateEncounters(string[] encounterData)
    {
		List<Encounter> myNewEncounters = new List<Encounter>();
		for (int i = 0; i < encounterData.Length; i++)
        {
			try
            {
				// A row the Encounter constructor fails to read still comes back as an object with
				// ID -1 and is added, so only exceptions thrown outside that constructor reach
				// this catch.
				Encounter newEncounter = new Encounter(encounterData[i]);
				if (myBonusData.ContainsKey(newEncounter.getID))
					newEncounter.AppendBonusData(myBonusData[newEncounter.getID]);
				else
					Debug.LogError("We do not have encounter bonus data for encounter with ID of " + newEncounter.getID + " and name of " + newEncounter.getName);
				myNewEncounters.Add(newEncounter);
            }
			catch { Debug.LogError("Error trying to parse encounter of " + encounterData[i]); }
        }
		return myNewEncounters;
    }
	public void ParseBonusDataDictionary(string[] data)
    {
		for (int i = 0; i < data.Length; i++)
        {
			EncounterBonusData newData = new EncounterBonusData(data[i], false);
			myBonusData.Add(newData.getId, newData);
        }
    }
	public Encounter getRandomEncounter()
    {
		return myEncounterPool[Random.Range(0, myEncounterPool.Count)];
    }
	public List<Encounter> getRandomEncounterList()
    {
		List<Encounter> myOutput = new List<Encounter>();
		// Integer Random.Range excludes the maximum, so this picks 3 or 4 encounters, and the same
		// encounter can be picked more than once.
		int amountToSelect = Random.Range(3, 5);
		for (int i = 0; i < amountToSelect; i++)
        {
			myOutput.Add(myEncounterPool[Random.Range(0, myEncounterPool.Count)]);
        }
		return myOutput;
    }
	public Encounter getEncounterByID(int ID)
    {
		// Linear scan that returns the first match; null when no encounter has the ID.
		for (int i = 0; i < myEncounterPool.Count; i++)
        {
			if (myEncounterPool[i].getID == ID)
            {
				return myEncounterPool[i];
            }
        }
		Debug.LogError("Something is trying to get an Encounter by ID with an ID that doesn't exist! ID is : " + ID);
		return null;
    }
}
