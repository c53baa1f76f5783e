/*
 * A contract perk that turns off story quests and grants 10 starting morale for each story quest
 * finished under it.
 */
using UnityEngine;

[System.Serializable]
public class WhoReadsStory : MerchantPerk {
    public WhoReadsStory(string[] myData) : base(myData) 
    {
        isContract = true;
    }

    [SerializeField]
    int QuestsSkipped;

    public override void Activate(AdventureData myData)
    {
        myData.getModStats.getStoryQuestMulti = 0;
        // For example, 3 story quests finished gives a morale modifier of 30. This assignment
        // overwrites earlier morale changes.
        myData.getModStats.getStartingMoraleMod = QuestsSkipped * 10;
    }

    public void FinishStoryQuest()
    {
        QuestsSkipped++;
    }
}
