/*
 * Owns the quest data, encounter pool, fork pool and quest pool, and gives other code access to
 * them. Both constructors reload the same data files; the first builds an empty quest pool that
 * keeps this manager for generating quests, and the second wraps quests that were loaded.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
public class QuestManager
{
	QuestData _questdata;
	EncounterPool _encounterPool;
	QuestPool _questPool;
	ForkPool _forkPool;
    public QuestManager()
    {
		_questdata = new QuestData(FileManager.getQuestFile, FileManager.getTraitQuestFile, FileManager.getQuestBonusFile);
		_encounterPool = new EncounterPool(FileManager.getEncounterFile, FileManager.getEncounterBonusFile);
		_forkPool = new ForkPool(FileManager.getForkFile);
		// Created last and given this manager, which QuestPool stores and later passes into Quest
		// constructors that read the quest data and encounter pool.
		_questPool = new QuestPool(this);
    }
	public QuestManager(List<Quest> loadedQuests)
    {
		_questdata = new QuestData(FileManager.getQuestFile, FileManager.getTraitQuestFile, FileManager.getQuestBonusFile);
		_encounterPool = new EncounterPool(FileManager.getEncounterFile, FileManager.getEncounterBonusFile);		
		_questPool = new QuestPool(loadedQuests);
		_forkPool = new ForkPool(FileManager.getForkFile);
	}
	public EncounterPool getEncounterPool
    {
        get
        {
            if (_encounterPool != null)
                return _encounterPool;
            else
                Debug.LogError("Trying to get the encounter pool but it does not exist");
            return null;
        }
    }
	public QuestPool getQuestPool { get { return _questPool; } }
	public QuestData getQuestData { get { return _questdata; } }

	public ForkPool getForkPool { get { return _forkPool; } }
}
