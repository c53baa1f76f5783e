/*
 * Holds a list of quests and builds new ones, either twenty at random from quest data or a deck
 * from a path node. The manager given to the first constructor is what node-based quests use to
 * look up locations, objectives and encounters.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
public class QuestPool
{
    QuestManager _questManager;
    public List<Quest> myQuestPool = new List<Quest>();

    public QuestPool(QuestManager qm)
    {
        _questManager = qm;
    }
	public QuestPool(List<Quest> loadedQuests)
    {
		myQuestPool = loadedQuests;
    }
    public List<Quest> generateQuests(QuestManager qm)
    {
        List<Quest> myNewPool = new List<Quest>();
        // Each of the 20 quests gets a rolled location, objective and 3 or 4 encounters at the
        // player's current tier.
        for(int i = 0; i < 20; i++)
        {
            string questLocation = qm.getQuestData.getRandomLocation;
            QuestObjective questObjective = qm.getQuestData.getRandomObjective;
            int questTier = GameManager.Instance.getPlayer.getSetTier;
			List<Encounter> encounterList = qm.getEncounterPool.getRandomEncounterList();
			myNewPool.Add(new Quest(questLocation, questObjective, questTier, encounterList));
        }
        return myNewPool;
    }
    public List<Quest> getDeck()
    {
        List<Quest> toReturn = new List<Quest>();
        // Draws three distinct quests by removing each as it is picked, then adds them back, so
        // the pool keeps its size; needs more than three quests.
        if (myQuestPool.Count > 3)
        {
            for (int i = 0; i < 3; i++)
            {
                Quest toGrab = myQuestPool[Random.Range(0, myQuestPool.Count)];
                toReturn.Add(toGrab);
                myQuestPool.Remove(toGrab);
            }
        }
        else { Debug.LogError("getDeck is requesting more quests than is available in the quest pool"); }
        myQuestPool.AddRange(toReturn);
        return GameManager.Instance.getCurPath.getPathDeck(3);
    }

	public List<Quest> getDeckFromNode(PathNode incNode, int tier, int deckSize)
    {
		List<Quest> myOutput = new List<Quest>();
		// Filler nodes give deckSize independently rolled quests; any other node gives exactly one
		// quest, whatever deckSize is.
		if (incNode.myType == NodeType.PathFillerQuest)
        {
			for (int i = 0; i < deckSize; i++)
			{
				myOutput.Add(new Quest(incNode, _questManager, tier));
			}
		}
        else
        {
			myOutput.Add(new Quest(incNode, _questManager, tier));
        }
		return myOutput;
    }
	public void RemoveQuestFromDeck(Quest questToRemove)
    {
		// Both guards keep the list free of duplicates and make removing a missing quest do
		// nothing.
		if (myQuestPool.Contains(questToRemove))
			myQuestPool.Remove(questToRemove);
    }
	public void AddQuestToDeck(Quest questToAdd)
    {
		if (!myQuestPool.Contains(questToAdd))
			myQuestPool.Add(questToAdd);
    }
}
