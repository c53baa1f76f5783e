/*
 * A merchant perk costing 0.5 that changes no stats on activation. Instead, it exposes a fixed
 * chanceIncrease of 20.
 */
using UnityEngine;

public class RewardsCardMember : MerchantPerk {
    public RewardsCardMember(string[] myData) : base(myData) 
    {
        myCost = 0.5f;
    }

    public override void Activate(AdventureData myData)
    {

    }

    public int chanceIncrease
    {
        get { return 20; }
    }
}
