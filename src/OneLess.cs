/*
 * A contract perk that takes one off the party slot, character swipe and quest swipe modifiers and
 * raises the interaction modifier to 1.25.
 */
using UnityEngine;

[System.Serializable]
public class OneLess : MerchantPerk
{
    public OneLess(string[] myData) : base(myData)
    {
        isContract = true;
    }

    public override void Activate(AdventureData myData)
    {
        myData.getModStats.getPartySlotMod = -1;
        myData.getModStats.getCharacterSwipeMod = -1;
        myData.getModStats.getQuestSwipeMod = -1;

        myData.getModStats.getInteractionMod = 1.25f;
    }
}
