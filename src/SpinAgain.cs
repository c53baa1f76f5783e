/*
 * A merchant perk costing 1 that turns on the bonus spin flag when activated.
 */
using UnityEngine;

public class SpinAgain : MerchantPerk {
    public SpinAgain(string[] myData) : base(myData) 
    {
        myCost = 1;
    }

    public override void Activate(AdventureData myData)
    {
        myData.getModStats.getBonusSpin = true;
    }
}
