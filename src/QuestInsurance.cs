/*
 * A merchant perk costing 1.5 that turns on the quest insurance flag when activated.
 */
using UnityEngine;

public class QuestInsurance : MerchantPerk {
    public QuestInsurance(string[] myData) : base(myData) 
    {
        myCost = 1.5f;
    }

    public override void Activate(AdventureData myData)
    {
        myData.getModStats.getQuestInsurance = true;
    }
}
