/*
 * Stores and returns the party chosen for the current adventure and charges the party's cost.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartyProcessor {
    protected Adventure myAdventure;

    public PartyProcessor() {

    }
    public PartyProcessor(Adventure inputAdventure) {
        myAdventure = inputAdventure;
    }

    public void RecieveSelectedParty(List<Character> newParty) {
        myAdventure.getAdventureData.curParty = newParty;
    }
    public List<Character> GetSelectedParty() {
        return myAdventure.getAdventureData.curParty;
    }
    public void PayForParty() {
        int cost = myAdventure.getAdventureData.getPartyCost;
        // The cost is logged as a negative gold delta for the adventure and taken from the
        // player's gold; each call charges again.
        myAdventure.getAdventureData.getGoldDelta += -cost;
        myAdventure.getGameManager.getPlayer.getSetGold -= cost;
    }

}
