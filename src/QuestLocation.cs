/*
 * Parses one quest location cell of the form "id:header:chance^description:description" and
 * answers whether a roll falls in the range assigned to it. QuestData assigns the range through
 * setRange, and getRandomLocationDescription picks one description uniformly.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

[System.Serializable]
public class QuestLocation
{
	public int questLocationID { get; private set; }
    int QuestLocationChance;
    string QuestLocationHeader = "null";
    List<string> QuestLocationDescription = new List<string>();
	
    int myLowRange = 0;
    int myHighRange = 0;
	public QuestLocation(string unparsedData)
    {
		try
        {
			string[] splitData = unparsedData.Split('^');
			parseHeader(splitData[0]);
			parseSubLocations(splitData[1]);
        }
		catch { Debug.LogError("Error parsing quest location with data of " + unparsedData); }
    }
	private void parseHeader(string headerString)
    {
		try
        {
			string[] splitHeader = headerString.Split(':');
			try
            {
				questLocationID = int.Parse(splitHeader[0]);
            }
			catch { Debug.LogError("unable to parse " + splitHeader[0] + " as an int"); return; }
			QuestLocationHeader = splitHeader[1];
			QuestLocationChance = int.Parse(splitHeader[2]);			
        }
		catch { Debug.LogError("Error parsing quest header with data of " + headerString); }
	}
	private void parseSubLocations(string sublocations)
    {
		try
        {
			string[] splitSublocations = sublocations.Split(':');
			for (int i = 0; i < splitSublocations.Length; i++)
            {
				QuestLocationDescription.Add(splitSublocations[i]);
            }
        }
		catch { Debug.LogError("unable to parse sub locations with data of " + sublocations); }
    }
    public void setRange(int newLow, int newHigh)
    {
        myLowRange = newLow;
        myHighRange = newHigh;
    }
    public bool isWithinRange(int roll)
    {
        // Half-open: a location set to 50 and 80 accepts 50 to 79, so adjacent ranges never
        // overlap.
        if (roll >= myLowRange && roll < myHighRange)
            return true;
        return false;
    }
    public int getChance { get { return QuestLocationChance; } }
    /// <summary>
    /// Needs at least one description; with no caret in the data the list stays empty.
    /// </summary>
    public string getRandomLocationDescription { get { return QuestLocationDescription[Random.Range(0, QuestLocationDescription.Count)]; } }
    public string getHeader { get { return QuestLocationHeader; } }
}
