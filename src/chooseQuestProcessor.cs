/*
 * Supplies the quests offered at the current path node and records the player's pick in the
 * adventure data. The methods need the Adventure constructor, because the parameterless one leaves
 * myAdventure unset.
 */
using System.Collections.Generic;
using UnityEngine;
public class ChooseQuestProcessor {
    protected Adventure myAdventure;

    public ChooseQuestProcessor() {
        
    }
    public ChooseQuestProcessor(Adventure inputAdventure) {
        myAdventure = inputAdventure;
    }

    public List<Quest> getQuestDeck() {
        // Deck size is 3 plus the tavern's bonus quest swipes plus the adventure's quest swipe
        // modifier; 3 + 1 + 0 gives four quests.
        List<Quest> myQuests = myAdventure.getGameManager.getCurPath.getPathDeck(3 + myAdventure.getGameManager.getTavern.getBonusQuestSwipes+myAdventure.getAdventureData.getModStats.getQuestSwipeMod);
        if (myAdventure.getGameManager.getCurPath.getCurNode.myType == NodeType.PathStoryQuest || myAdventure.getGameManager.getCurPath.getCurNode.myType == NodeType.PathFinalQuest) {
            for (int i = 0; i < myQuests.Count; i++) {
                // On story and final quest nodes, each drawn quest's reward is scaled in place on
                // the Quest object by the story multiplier.
                myQuests[i].reward *= myAdventure.getAdventureData.getModStats.getStoryQuestMulti;
            }
        }
        return myQuests;
    }

    public void SetQuest(Quest questToSet) {
        myAdventure.getAdventureData.curQuest = questToSet;
        // Besides storing the pick, the chosen quest is passed to the quest pool's
        // RemoveQuestFromDeck.
        myAdventure.getGameManager.getQuestManager.getQuestPool.RemoveQuestFromDeck(questToSet);
    }
    public Quest GetSelectedQuest() {
        return myAdventure.getAdventureData.curQuest;
    }
}
