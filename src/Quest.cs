/*
 * Represents one quest offer: location text, objective text, difficulty, reward and a list of
 * encounters. It is built either from a location and objective chosen elsewhere or from a path
 * node, where filler nodes roll weighted choices and other nodes take their first location and
 * action. Difficulty comes from the tier and reward from difficulty, both scaled by the node's
 * multipliers. A later revenge change can override difficulty and objective.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
[System.Serializable]
public class Quest
{
    //string Variables
    private string _location = "ERROR";
    private string _objective = "ERROR";

    private string TEMP_REVENGE_PREFIX = "Hunt Down ";

    QuestObjective myObjective;
    QuestLocation myLocation;

    NodeType myType;

    //Enocunter THings
    List<Encounter> myEncounters = new List<Encounter>();

    //INT Variables
    int questTier;
    int _difficulty = -1;
    int _reward = -1;

    float difficultyPercentile;
    int attempts;
    int questImageId;
    bool revengeQuest = false;
    //Sets the stats in their entirety, no censoring, ie: the returned values are presumed to be correct
    public Quest(string newLocation, QuestObjective newObjective, int tier, List<Encounter> newEncounters)
    {
        myObjective = newObjective;
        _location = newLocation;
        _objective = newObjective.getRandomQuestAction + " the " + newObjective.getRandomQuestTarget;
        _difficulty = setQuestPowerLevel(tier);
        questTier = tier;
        _reward = setQuestReward(_difficulty);
        myEncounters = newEncounters;
    }
    public Quest(PathNode incNode, QuestManager qm, int tier)
    {
        // Filler nodes roll a weighted location, objective and encounters; only this branch sets
        // myLocation and questImageId, and only the other branch sets myType.
        if (incNode.myType == NodeType.PathFillerQuest)
        {
            myLocation = qm.getQuestData.getLocationByID(rollFromList(incNode.getLoctions).myID);
            _location = myLocation.getRandomLocationDescription;
            questImageId = GameManager.Instance.getPool.getQuestID(myLocation.getHeader);

            myObjective = qm.getQuestData.getObjectiveByID(rollFromList(incNode.getActions).myID);
            _objective = myObjective.getRandomQuestAction + " the " + myObjective.getRandomQuestTarget;

            questTier = tier;

            _difficulty = setQuestPowerLevel(questTier);
            // Multipliers apply after the base roll and are floored: base 60 with a multiplier of
            // 1.5 gives 90.
            _difficulty = Mathf.FloorToInt((_difficulty * incNode.difficultyMultiplier));

            _reward = setQuestReward(_difficulty);
            _reward = Mathf.FloorToInt((_reward * incNode.rewardMultiplier));

            //Roll for our encounters to insert
            int encountersPool = Random.Range(3, 5);
            for (int i = 0; i < encountersPool; i++)
                myEncounters.Add(qm.getEncounterPool.getEncounterByID(rollFromList(incNode.getEncoutners).myID));
        }
        else
        {
            questTier = tier;
            myType = incNode.myType;
            // The casts require the node's first location and first action to be PathLocation and
            // PathAction.
            PathLocation loc = incNode.getLoctions[0] as PathLocation;
            _location = loc.locationAdjective + " " + loc.locationObject;
            PathAction act = incNode.getActions[0] as PathAction;
            myObjective = qm.getQuestData.getObjectiveByID(act.questID);
            _objective = act.actionVerb + " " +  act.actionAdjective + " " +  act.actionObject;
            _difficulty = setQuestPowerLevel(questTier);
            _difficulty = Mathf.FloorToInt((_difficulty * incNode.difficultyMultiplier));
            _reward = setQuestReward(_difficulty);
            _reward = Mathf.FloorToInt((_reward * incNode.rewardMultiplier));
            //Roll for our encounters to insert
            int encountersPool = Random.Range(3, 5);
            for (int i = 0; i < encountersPool; i++)
                myEncounters.Add(qm.getEncounterPool.getEncounterByID(rollFromList(incNode.getEncoutners).myID));
        }
	}
	public bool isRevengeQuest { get { return revengeQuest; } }
	public void ModifyToBeRevengeQuest(Character revengeCharacter)
    {
		// Reverses the encounter order and swaps difficulty for the character's power at this
		// tier; the reward computed earlier is kept as is. Objective ID 100 must exist in the
		// quest data.
		myEncounters.Reverse();
		revengeQuest = true;
		_difficulty = revengeCharacter.getCharacterPower(questTier);
		myObjective = GameManager.Instance.getQuestManager.getQuestData.getObjectiveByID(100);
		_objective = myObjective.getRandomQuestAction + " " + revengeCharacter.getName;
    }
	public int getImageID { get { return questImageId; } }
    public string location
    {
        get
        {
            return _location;
        }
        set
        {
            _location = value;
        }
    }
    public QuestLocation getLocationObj { get { return myLocation; } }
    public string objective
    {
        get
        {
            return _objective;
        }
        set
        {
            _objective = value;
        }
    }
    public int difficulty
    {
        get
        {
            return _difficulty;
        }
        set
        {
            _difficulty = value;
        }
    }
    public float getDifficultyPercentile
    {
        get
        {
            return difficultyPercentile;
        }
    }
    public int reward
    {
        get
        {
            // The stored reward is unscaled; every read multiplies it by the player's game
            // difficulty value and floors, while the setter stores the raw value.
            return Mathf.FloorToInt((_reward * Common.GameDifficultyValues.getDifficultyValue(GameManager.Instance.getPlayer.getGameDifficulty)));
        }
        set
        {
            _reward = value;
        }
    }
    public List<Encounter> getEncounters { get { return myEncounters; } }
    public QuestObjective getQuestObjective { get { return myObjective; } }
    public int questAttempts { get { return attempts; } set { attempts = value; } }
	public NodeType getQuestType { get { return myType; } }
    #region our Private Variable for quest stat calculating
    /// <summary>
    /// Stores the rolled multiplier for getDifficultyPercentile. Example: tier 2 with a roll of
    /// 1.05 gives floor(2 * 30 * 1.05) = 63.
    /// </summary>
    private int setQuestPowerLevel(int curTier)
    {
        difficultyPercentile = Random.Range(.9f, 1.1f);
        return Mathf.FloorToInt(curTier * 30 * difficultyPercentile);
    }
    private int setQuestReward(int curDifficulty)
    {
        // Base is ten times difficulty plus a random integer from -2d up to 2d - 1; difficulty 60
        // gives 600 plus -120 to 119, so 480 to 719.
        return curDifficulty * 10 + UnityEngine.Random.Range(-curDifficulty * 2, curDifficulty * 2);
    }
	#endregion
    
	/// <summary>
	/// Weighted pick: chances 5, 3 and 2 build cumulative bounds 5, 8 and 10, and a roll of 0-9
	/// selects the first for 0-4, the second for 5-7 and the third for 8-9. With an empty list or
	/// all-zero chances the roll is 0, nothing matches and null is returned; callers read myID from
	/// the result, so each list needs a positive total.
	/// </summary>
	RollableObject rollFromList(List<RollableObject> objsToRollOn)
    {
		int[] indexRanges = new int[objsToRollOn.Count];
		int curRange = 0;
		for (int i = 0; i < objsToRollOn.Count; i++)
		{
			indexRanges[i] = curRange + objsToRollOn[i].chanceToRoll;
			curRange += objsToRollOn[i].chanceToRoll;
		}
		int rollValue = Random.Range(0, curRange);
		for (int i = 0; i < objsToRollOn.Count; i++)
		{
			if (rollValue < indexRanges[i])
				return objsToRollOn[i];
		}
		Debug.LogError("somehow rolling out of range on our RollableObjects");
		return null;
    }
}
