/*
 * Loads quest locations, objectives and their profile data from tab-separated text and hands them
 * out by ID or by a 0-99 weighted roll. Profile rows are parsed first so each objective can be
 * linked to its entry as it is built. Each quest file row starts with "Locations" or "Actions" and
 * every later cell is one record; rows with other labels are ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
public class QuestData
{
	List<QuestObjective> parsedObjectives;
	List<QuestLocation> parsedLocations;

	Dictionary<int, EncounterBonusData> questBonusData;

	public QuestData(string[] QuestFile, string[] questTraitFile, string[] questProfileString)
    {
		parsedObjectives = new List<QuestObjective>();
		parsedLocations = new List<QuestLocation>();
		questBonusData = new Dictionary<int, EncounterBonusData>();
		// Must run before the loop so parseObjectives finds profile data; a duplicate profile ID
		// throws from Dictionary.Add.
		ParseBonusData(questProfileString);
		
		for (int i = 0; i < QuestFile.Length; i++)
        {
			string[] parsedLine = QuestFile[i].Split("\t".ToCharArray());
			if (parsedLine[0] == "Locations")
            {
				parseLocations(parsedLine);
            }
			else if(parsedLine[0] == "Actions")
            {
				parseObjectives(parsedLine, questTraitFile);
            }
        }
    }
	public List<QuestLocation> getLocations { get { return parsedLocations; } }
	void parseObjectives(string[] ObjString, string[] interactionString)
    {
		int curHigh = 0;
		for (int i = 1; i < ObjString.Length; i++)
        {
			// Cell i pairs with line i - 1 of the trait file, so that file's lines must follow the
			// order of the Actions cells. The running total of chances becomes each high end:
			// chances 40, 35 and 25 give 40, 75 and 100.
			QuestObjective newObj = new QuestObjective(ObjString[i], interactionString[i - 1]);
			if (questBonusData.ContainsKey(newObj.objectiveID))
            {
				newObj.AppendBonusData(questBonusData[newObj.objectiveID]);
            }
            else
            {
				Debug.LogError("We don't have profile data for quest objective with ID of " + newObj.objectiveID);
            }
			curHigh += newObj.getChanceToSelectObjective;
			newObj.getHighEnd = curHigh;
			parsedObjectives.Add(newObj);
        }
    }
	void parseLocations(string[] locationString)
    {
		int curHigh = 0;
		for (int i = 1; i < locationString.Length; i++)
        {
			try
            {
				QuestLocation newLocation = new QuestLocation(locationString[i]);
				// Each location claims a half-open range after the previous one: chances 50, 30
				// and 20 give [0,50), [50,80) and [80,100).
				newLocation.setRange(curHigh, curHigh + newLocation.getChance);
				curHigh += newLocation.getChance;
				parsedLocations.Add(newLocation);
            }
			catch { Debug.LogError("unable to create quest location of " + locationString[i] + " at index " + i); }
        }
    }
    public string getRandomLocation { get {
            string output = "null";
            // The roll is 0-99, so chances summing below 100 leave rolls that match nothing; then
            // "null" is returned and the roll is logged.
            int rolledLocation = Random.Range(0, 100);
            for (int i = 0; i < parsedLocations.Count; i++)
            {
                if (parsedLocations[i].isWithinRange(rolledLocation))
                {
                    output = parsedLocations[i].getRandomLocationDescription;
                    break;
                }
            }
            if (output == "null")
                Debug.Log(rolledLocation);
            return output;
        } }
	public QuestLocation getLocationByID(int id)
    {
        for (int i = 0; i < parsedLocations.Count; i++)
        {
            if (parsedLocations[i].questLocationID == id)
            {
                return parsedLocations[i];
            }
        }
        Debug.LogError("A location is being requested by ID with an Id that doesn't exist!, Id : " + id);
        return null;
    }
    public QuestObjective getRandomObjective { get {
            QuestObjective output = null;
            // Takes the first objective whose high end exceeds the roll; returns null when the
            // totals fall short of the roll.
            int rolledObjective = Random.Range(0, 100);
            for (int i = 0; i < parsedObjectives.Count; i++)
            {
                if (rolledObjective < parsedObjectives[i].getHighEnd)
                {
                    output = parsedObjectives[i];
                    break;
                }
            }
            return output;
        } }
	public QuestObjective getObjectiveByID(int ID)
    {
		for (int i = 0; i < parsedObjectives.Count; i++)
        {
			if (parsedObjectives[i].objectiveID == ID)
            {
				return parsedObjectives[i];
            }
        }
		Debug.LogError("An Objective is being requested by ID for an ID that doesn't exist! ID is : " + ID);
		return null;
    }
	public void ParseBonusData(string[] data)
    {
		for (int i = 0; i < data.Length; i++)
        {
			EncounterBonusData newData = new EncounterBonusData(data[i], true);
			questBonusData.Add(newData.getId, newData);
        }
    }
}
