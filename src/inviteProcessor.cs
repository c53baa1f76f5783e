/*
 * Draws the characters offered for an adventure, sells extra swipes for gold, and decides which
 * selected characters accept. The accepted result is stored as the adventure's party.
 */
using UnityEngine;
using System.Collections.Generic;

public class InviteProcessor {
    protected Adventure myAdventure;

    public InviteProcessor() {
        
    }
    public InviteProcessor(Adventure inputAdventure) {
        myAdventure = inputAdventure;
    }

    public List<Character> GetPotentialCharacters() {
        // Offers 7 plus the tavern's bonus character swipes plus the adventure's modifier; 7 + 2 +
        // 0 gives nine characters.
        return myAdventure.getGameManager.getCharacterManager.getCharPool.getDeck(7 + myAdventure.getGameManager.getTavern.getBonusCharacterSwipes + myAdventure.getAdventureData.getModStats.getCharacterSwipeMod, true);
    }
    public int BonusSwipeCost () {
        // Cost scales with player tier and the tavern's super-like factor; tier 2 with a factor of
        // 0.9 gives floor(2 × 150 × 0.9) = 270.
        return Mathf.FloorToInt(myAdventure.getGameManager.getPlayer.getSetTier * 150 * myAdventure.getGameManager.getTavern.getSuperLikeUpgrades);
    }
    public List<Character> GetBonusSwipingCharacters() {
        int cost = BonusSwipeCost();
        // The charge is logged in the adventure's gold delta as well as taken from the player's
        // gold.
        myAdventure.getAdventureData.getGoldDelta += -cost;
        myAdventure.getGameManager.getPlayer.getSetGold -= cost;
        return myAdventure.getGameManager.getCharacterManager.getCharPool.getDeck(3, false);
    }

    public void ProcessMatches (List<Character> selectedCharacters) {
        int nonMatchSent = 0;
        // At location 0 the counter starts at 100, so every failed roll still matches and all
        // non-super-liked picks accept.
        if (myAdventure.getGameManager.getCurPath.getCurrentLocation == 0) {
            nonMatchSent = 100;
        }
        for (int i = 0; i < selectedCharacters.Count; i++) {
            // Super-liked characters keep whatever isMatch they already had. Others match on a
            // roll of 0 to 69 (70%); the first failed roll becomes the single refusal, and later
            // failures match anyway.
            if (!selectedCharacters[i].superLiked) {
                int matchRoll = Random.Range(0, 100);
                if (matchRoll < 70) {
                    selectedCharacters[i].isMatch = true;
                } else if (myAdventure.getFriend()== null) {
                    if (nonMatchSent > 0) {
                        selectedCharacters[i].isMatch = true;
                    } else {
                        selectedCharacters[i].isMatch = false;
                        nonMatchSent++;
                    }
                } else {
                    if (nonMatchSent > 0) {
                        selectedCharacters[i].isMatch = true;
                    } else {
                        selectedCharacters[i].isMatch = false;
                        nonMatchSent++;
                    }
                }
            }
        }
        // This modifier overrides every result above, including those of super-liked characters.
        if(myAdventure.getAdventureData.getModStats.getCharactersAlwaysMatch) {
            for (int i = 0; i < selectedCharacters.Count; i++) {
                selectedCharacters[i].isMatch = true;
            }
        }
        myAdventure.getAdventureData.curParty = selectedCharacters;
    }
    public List<Character> GetPartyWithRespones () {
        return myAdventure.getAdventureData.curParty;
    }
}
