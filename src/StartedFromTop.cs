/*
 * A merchant perk costing 1 that adds 50 starting morale and sets the negative-only interaction
 * modifier to 2.
 */
using UnityEngine;

public class StartedFromTop : MerchantPerk {
    public StartedFromTop(string[] myData) : base(myData)
    {
        myCost = 1;
    }

    public override void Activate(AdventureData myData)
    {
        // The bonus adds to any existing morale modifier rather than overwriting it.
        myData.getModStats.getStartingMoraleMod += 50;

        myData.getModStats.getNegativeOnlyInteractionMode = 2f;
    }
}
