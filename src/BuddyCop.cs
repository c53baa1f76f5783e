/*
 * A merchant perk costing 0.5 that sets the party-size bonus threshold to 2 and that bonus's
 * reward multiplier to 1.5.
 */
using UnityEngine;

public class BuddyCop : MerchantPerk {
    public BuddyCop(string[] myData) : base(myData)
    {
        myCost = 0.5f;
    }

    public override void Activate(AdventureData myData)
    {
        myData.getModStats.getPartySizeForBonus = 2;
        myData.getModStats.getPartySizeRewardMulti = 1.5f;
    }
}
