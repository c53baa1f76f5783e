/*
 * A merchant perk costing 0.5 that lowers starting morale by 50 and doubles the reward multiplier.
 */
using UnityEngine;

public class StartedFromBottom : MerchantPerk {
    public StartedFromBottom(string[] myData) : base(myData) 
    {
        myCost = 0.5f;
    }

    public override void Activate(AdventureData myData)
    {
        // Subtracting with += stacks with other morale perks instead of replacing them.
        myData.getModStats.getStartingMoraleMod += -50;

        myData.getModStats.getRewardMulti = 2f;
    }
}
