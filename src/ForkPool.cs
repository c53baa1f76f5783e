/*
 * Reads fork rows of the form "id^name^desc^tweet^encounterIDs" into Fork objects and keeps them
 * in file order. The encounter IDs are colon-separated and kept as plain ints, to be resolved
 * elsewhere.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
public class Fork
{
	int myId;
	string myName = string.Empty;
	string myDesc = string.Empty;
	string myTweet = string.Empty;
	List<int> myEncounters = new List<int>();
	public Fork(string incData)
    {
		string[] parsedData = incData.Split('^');
		// A bad ID is logged and myId is left at 0.
		if (int.TryParse(parsedData[0], out myId)) { }
		else { Debug.LogError("Unable to parse fork with ID of " + parsedData[0]); }
		myName = parsedData[1];
		myDesc = parsedData[2];
		myTweet = parsedData[3];
		string[] encountersToParse = parsedData[4].Split(':');
		int encounterID = 0;
		// Unparseable entries are logged and skipped, so "4:x:7" yields [4, 7].
		for (int i = 0; i < encountersToParse.Length; i++)
        {
			if (int.TryParse(encountersToParse[i], out encounterID))
				myEncounters.Add(encounterID);
			else
				Debug.LogError("Unable to parse encounter ID of " + encountersToParse[i] + " as an INT");
        }
    }
	public string getName { get { return myName; } }
	public string getDesc { get { return myDesc; } }
	public int getID { get { return myId; } }
	public List<int> getEncList { get { return myEncounters; } }
	public string getTweetText { get { return myTweet; } }
}
public class ForkPool
{
	List<Fork> myForks = new List<Fork>();
	public ForkPool(string[] forkFile)
    {
		// No catch here, so a row with fewer than five fields throws out of the ForkPool
		// constructor.
		for (int i = 0; i < forkFile.Length; i++)
        {
			myForks.Add(new Fork(forkFile[i]));
        }
    }
	public List<Fork> getForkList { get { return myForks; } }
}
