/*
 * A merchant perk costing 1 that doubles the bonus gold multiplier when activated.
 */
using UnityEngine;

public class DoubleDown : MerchantPerk {
    public DoubleDown(string[] myData) : base(myData) 
    {
        myCost = 1;
    }

    public override void Activate(AdventureData myData)
    {
        myData.getModStats.getBonusGoldMulti = 2f;
    }
}
