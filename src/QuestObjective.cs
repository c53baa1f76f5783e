/*
 * Parses one quest objective from a caret-separated cell and its trait interaction row from a
 * tab-separated line. It keeps targets and actions for building objective text, a chance used by
 * QuestData's weighted roll, positive and negative response texts, and one interaction per trait.
 * QuestData links profile data through AppendBonusData and sets the cumulative high end.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
[System.Serializable]
public class QuestObjective
{
	string objectiveType = "null";
	int objectiveChance, chanceToRollHighEnd;
	List<string> ObjectiveTargets = new List<string>();
	List<string> ObjectiveAction = new List<string>();
	List<string> ObjectiveAdjective = new List<string>();

	List<TraitEncounterInteraction> myQuestInteractions = new List<TraitEncounterInteraction>();
	List<string> questObjectivePositiveInteractions = new List<string>();
	List<string> questObjectiveNegativeInteractions = new List<string>();
	public int objectiveID { get; private set; }

	EncounterBonusData myBonusData;
	public QuestObjective(string unparsedObjectiveData, string traitQuestInteractionData)
    {
		// Expects "id:type:chance^targets^actions"; fewer than three caret fields throws
		// IndexOutOfRangeException when the missing index is read.
		string[] splitData = unparsedObjectiveData.Split('^');
		if (splitData[0] != null)
			ParseHeader(splitData[0]);
        else { Debug.LogError("unable to properly parse Quest Objective Data"); }
		if (splitData[1] != null)
			ParseTargets(splitData[1]);
		else { Debug.LogError("unable to properly parse Quest Target Data"); }
		if (splitData[2] != null)
			ParseActions(splitData[2]);
		else { Debug.LogError("unable to properly parse Quest action Data"); }

		//Split up our questObjective Trait Interactions
		string[] parseData = traitQuestInteractionData.Split("\t".ToCharArray());
		// Column 2 holds "positive:positive^negative:negative"; columns 3 onward become
		// interactions with IDs from 100, matching the offset used in getInteraction.
		string[] parseResponses = parseData[2].Split('^');
		questObjectivePositiveInteractions.AddRange(parseResponses[0].Split(':'));
		questObjectiveNegativeInteractions.AddRange(parseResponses[1].Split(':'));

		for (int i = 3; i < parseData.Length; i++)
        {
			myQuestInteractions.Add(new TraitEncounterInteraction(parseData[i], (i - 3) + 100));
        }
    }
	public void AppendBonusData(EncounterBonusData newData)
    {
		myBonusData = newData;
    }
	public EncounterBonusData getBonusData { get { return myBonusData; } }
	private void ParseHeader(string header)
    {
		// A non-numeric ID is logged and leaves objectiveID at 0, but a non-numeric chance throws
		// out of the constructor, since that parse is not caught.
		string[] splitData = header.Split(':');
		if (splitData[0] != null)
        {
			try
            {
				objectiveID = int.Parse(splitData[0]);
            }
			catch { Debug.LogError("Cannot parse " + splitData[0] + " as an int in " + header); }
        }
		if (splitData[1] != null)
			objectiveType = splitData[1];
		if (splitData[2] != null)
			objectiveChance = int.Parse(splitData[2]);
    }
	private void ParseTargets(string targetData)
    {
		try
        {
			string[] splitTargets = targetData.Split(':');
			ObjectiveTargets.AddRange(splitTargets);
        }
		catch { Debug.LogError("Unable to parse objective targets with data of " + targetData); }
    }
	private void ParseActions(string actionData)
    {
		try
        {
			string[] splitActions = actionData.Split(':');
			ObjectiveAction.AddRange(splitActions);
        }
		catch { Debug.LogError("Unable to parse Actions with data of " + actionData); }
    }
	private void ParseAdjectives(string adjectiveData)
    {
		try
        {
			string[] splitAdjectives = adjectiveData.Split(':');
			ObjectiveAdjective.AddRange(splitAdjectives);
        }
		catch { Debug.LogError("Unable to parse adjectives with data of " + adjectiveData); }
    }
	public string getRandomQuestAction { get { return ObjectiveAction[Random.Range(0, ObjectiveAction.Count)]; } }
	public string getRandomQuestTarget { get { return ObjectiveTargets[Random.Range(0, ObjectiveTargets.Count)]; } }
	public int getChanceToSelectObjective { get { return objectiveChance; } }
	/// <summary>
	/// Holds the cumulative total set by QuestData; an objective with chance 0 gets the same high
	/// end as the one before it and is never picked by the roll.
	/// </summary>
	public int getHighEnd { get { return chanceToRollHighEnd; } set { chanceToRollHighEnd = value; } }
	public TraitEncounterInteraction getInteraction(Trait interactingWith)
    {
		// Trait 103 maps to index 3, the interaction built from column 6 of the trait row.
		return myQuestInteractions[(interactingWith.getID - 100)];
    }
	//Because Quests might not be inside of the encounter pool (Forks, generated quests), I am creating a separate interaction for the Questobjectives
	//These will read through a TXT file using TAB seperators to parse information
	public string getInteractionResponse(float interactionValue)
    {
		string output = "ERROR";
		// Zero counts as positive, so a neutral value of 0 draws from the positive responses.
		if (interactionValue >= 0)
        {
			output = questObjectivePositiveInteractions[Random.Range(0, questObjectivePositiveInteractions.Count)];
        }
        else
        {
			output = questObjectiveNegativeInteractions[Random.Range(0, questObjectiveNegativeInteractions.Count)];
        }
		return output;
    }
}
