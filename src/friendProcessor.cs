/*
 * Manages the player's companion across an adventure. It picks which panel stage to show, computes
 * the chance of keeping or winning a character, charges for bribes, and moves the friend in and
 * out of the character pool. State is shared on the player (friend and friend tier) and on the
 * adventure data (stage, bribe cost and bribe result), so these methods mostly read and write
 * those fields rather than returning results.
 */
using UnityEngine;
using System.Collections.Generic;

/* process attributes for overall Friends
*/
public class FriendProcessor {
    protected Adventure myAdventure;

    public FriendProcessor() {
        
    }
    public FriendProcessor(Adventure inputAdventure) {
        myAdventure = inputAdventure;
    }
    public FriendPanelStage InitialState() {
        if (myAdventure.getGameManager.getPlayer.getFriend != null) {
            return FriendPanelStage.CurrentFriend;
        }
        return FriendPanelStage.NewFriend;
    }
    public Character getFriend() {
        if (myAdventure.getGameManager.getPlayer.getFriend != null) {
            return myAdventure.getGameManager.getPlayer.getFriend;
        }
        return null;
    }
    public bool KeepFriendResults() {
        return myAdventure.getAdventureData.getFriendResult;
    }

    public bool RollToKeepFriend(Character selectedCharacter) {
        int chance = characterRollChance(selectedCharacter);
        int roll = UnityEngine.Random.Range(0, 100);
        // Random.Range(0, 100) returns 0–99, so a chance of 0 never keeps the friend and a chance
        // of 100 or more always does.
        if (roll < chance) {
            return true;
        }
        return false;
    }
    public int characterRollChance(Character rollingChar) {
        float goldPower = 0f;
        // The current friend is rated at the player's stored friend tier; any other character is
        // rated at the adventure's tier.
        if (rollingChar == myAdventure.getGameManager.getPlayer.getFriend) {
            goldPower = rollingChar.getCharacterPower(myAdventure.getGameManager.getPlayer.getFriendTier);
        } else {
            goldPower = rollingChar.getCharacterPower(myAdventure.getAdventureData.getTier);
        }
        goldPower = Mathf.FloorToInt(goldPower * 1.2f);
        // The chance is tavern level divided by 1.2 times power, as a percentage. For level 30 and
        // power 50: floor(50 × 1.2) = 60, then floor(30 / 60 × 100) = 50.
        return Mathf.FloorToInt(myAdventure.getGameManager.getTavern.tavernLevel / goldPower * 100);
    }
    public FriendPanelStage PostCurrentFriendState() {
        return myAdventure.getAdventureData.getFriendStage;
    }
    public int GetFriendBribeCost() {
        return myAdventure.getAdventureData.getFriendBribeCost;
    }
    public bool BribeFriend(Character bribingCharacter) {
        // Pays the bribe cost currently stored, then rolls the price of the next attempt between
        // 0.35 and 1.35 times tier × 100; at tier 2 that range is 70 to 270.
        GameManager.Instance.getPlayer.getSetGold -= GetFriendBribeCost();
        float maxPossibleCost = myAdventure.getAdventureData.getTier * 10 * 10;
        int cost = Mathf.FloorToInt(UnityEngine.Random.Range(0.35f * maxPossibleCost, 1.35f * maxPossibleCost));
        myAdventure.getAdventureData.getFriendBribeCost = cost;

        bool result = RollToKeepFriend(bribingCharacter);
        myAdventure.getAdventureData.bribedFriend = result;
        return result;
    }

    public bool BribeResults () {
        return myAdventure.getAdventureData.bribedFriend;
    }

    public void AbondonBribing() {
        // DumpFriend sets the stage to NewFriend, so EndStage has to be written after it to stick.
        DumpFriend();
        myAdventure.getAdventureData.getFriendStage = FriendPanelStage.EndStage;
    }
    public void DumpFriend () {
        if (myAdventure.getGameManager.getPlayer.getFriend != null) {
            // Hands the friend back to the character pool before clearing it; with no friend,
            // nothing changes, the stage included.
            myAdventure.getGameManager.getCharacterManager.getCharPool.ReturnFriend(myAdventure.getGameManager.getPlayer.getFriend);
            myAdventure.getGameManager.getPlayer.getFriend = null;
            myAdventure.getAdventureData.getFriendStage = FriendPanelStage.NewFriend;
        }

    }
    public List<Character> PotentialNewFriends() {
        // Removes the current friend from the adventure's own party list rather than from a copy,
        // so the party stays without that character afterwards.
        if (myAdventure.getFriend() != null && myAdventure.getAdventureData.curParty.Contains(myAdventure.getFriend()))
        {
            myAdventure.getAdventureData.curParty.Remove(myAdventure.getFriend());
        }
        return myAdventure.getAdventureData.curParty;
    }
    public void AddNewFriend(Character newFriend) {
        // Picking the character who is already the friend leaves the friend, the pool and the
        // stage unchanged.
        if (myAdventure.getGameManager.getPlayer.getFriend != null && myAdventure.getGameManager.getPlayer.getFriend == newFriend) {

        } else {
            myAdventure.getGameManager.getPlayer.AssignFriend(newFriend, myAdventure.getAdventureData.getTier);
            myAdventure.getGameManager.getCharacterManager.getCharPool.RemoveFriendFromPool(newFriend);
            myAdventure.getAdventureData.getFriendStage = FriendPanelStage.EndStage;
        }
    }
}
