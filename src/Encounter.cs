/*
 * Builds encounter records from tab-separated text rows and attaches optional profile data parsed
 * from caret-separated rows. Encounter reads an ID, a name, success and failure texts, and one
 * trait interaction per remaining column. EncounterBonusData holds an ID, a name, a trait, likes
 * and dislikes. The encounter pool creates both and links them by matching ID through
 * AppendBonusData.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
[System.Serializable]
public class Encounter
{
	private string encounterName;
	private int encounterID;
	/// <summary>
	/// Column 3 of the row becomes index 0 here and gets interaction ID 100, so getInteraction maps
	/// a trait ID back by subtracting 100; trait 102 reads index 2, which was built from column 5.
	/// </summary>
	private List<TraitEncounterInteraction> myInteractions;
	private List<string> encounterSuccessString;
	private List<string> encounterFailureString;
	private EncounterBonusData myBonusData;
	public Encounter(string DataToParse)
    {
		encounterName = "error";
		encounterID = -1;
		myInteractions = new List<TraitEncounterInteraction>();
		encounterSuccessString = new List<string>();
		encounterFailureString = new List<string>();
		// A row too short for columns 1 or 2 lands in the outer catch and keeps whatever was set
		// so far; a non-numeric ID returns early with name "error", ID -1 and empty lists.
		try
        {
			string[] parsedData = DataToParse.Split("\t".ToCharArray());
			try
            {
				encounterID = int.Parse(parsedData[0]);
            }
			catch{ Debug.LogError("Unable to parse encounter with ID of " + parsedData[0]); return; }
			encounterName = parsedData[1];
			parseResultResponses(parsedData[2]);
			for (int i = 3; i < parsedData.Length; i++)
            {
				myInteractions.Add(new TraitEncounterInteraction(parsedData[i], (i - 3) + 100));
            }
        }
		catch { Debug.LogError("Unable to split on encounter data of " + DataToParse); }
	}
	/// <summary>
	/// Expects "success:success^failure:failure"; with no caret both lists stay empty, so the
	/// random getters below need at least one entry in each list. Text after a second caret is
	/// ignored.
	/// </summary>
	public void parseResultResponses(string myData)
    {
		string[] parsedData = myData.Split('^');
		if (parsedData.Length > 1)
        {
			encounterSuccessString.AddRange(parsedData[0].Split(':'));
			encounterFailureString.AddRange(parsedData[1].Split(':'));
        }
        else { Debug.LogError("something went wrong while parsing responses for encounter " + encounterID); }
    }
	public TraitEncounterInteraction getInteraction(Trait interactingWith)
    {
		return myInteractions[(interactingWith.getID - 100)];
    }
	public void AppendBonusData(EncounterBonusData incData)
    {
		myBonusData = incData;
    }
	public string getName { get { return encounterName; } }
	public int getID { get { return encounterID; } }
	public string getEncoutnerDefeatedString { get { return encounterSuccessString[Random.Range(0, encounterSuccessString.Count)]; }}
	public string getEncounterFailureSring { get { return encounterFailureString[Random.Range(0, encounterFailureString.Count)]; } }
	public EncounterBonusData getBonusData { get { return myBonusData; } }
}
public class EncounterBonusData
{
	int myId;
	string myName;
	string myTrait;
	bool questObjective;
	List<string> myLikes = new List<string>();
	List<string> myDislikes = new List<string>();
	/// <summary>
	/// Expects "id^name^trait^likes^dislikes" with comma-separated likes and dislikes; fewer than
	/// five fields throws out of the constructor, since nothing here catches it. A bad ID is logged
	/// and leaves myId at 0.
	/// </summary>
	public EncounterBonusData(string incData, bool isQuestObj)
    {
		string[] parsedData = incData.Split('^');
		questObjective = isQuestObj;
		if (int.TryParse(parsedData[0], out myId)) { }
		else { Debug.LogError("Unable to parse " + parsedData[0] + " as an Int"); }
		myName = parsedData[1];
		myTrait = parsedData[2];
		string[] parseLikeData = parsedData[3].Split(',');
		for (int i = 0; i < parseLikeData.Length; i++)
        {
			getLikes.Add(parseLikeData[i]);
        }
		string[] parseDislikeData = parsedData[4].Split(',');
		for (int i = 0; i < parseDislikeData.Length; i++)
        {
			getDislikes.Add(parseDislikeData[i]);
        }
    }
	public int getId { get { return myId; } }
	public string getName { get { return myName; } }
	public string getTrait { get { return myTrait; } }
	public List<string> getLikes { get { return myLikes; } }
	public List<string> getDislikes { get { return myDislikes; } }
	public bool getIsQuestObjective { get { return questObjective; } }
}
public class EncounterData
{
}
