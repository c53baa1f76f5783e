/*
 * A contract perk that makes characters always match in exchange for setting the starting morale
 * modifier to -50.
 */
using UnityEngine;

[System.Serializable]
public class LoveMeOrElse : MerchantPerk {
    public LoveMeOrElse(string[] myData) : base(myData)
    {
        isContract = true;
    }

    public override void Activate(AdventureData myData)
    {
        // This is plain assignment, so it replaces any morale modifier that an earlier perk added
        // with +=.
        myData.getModStats.getCharactersAlwaysMatch = true;
        myData.getModStats.getStartingMoraleMod = -50;
    }
}
