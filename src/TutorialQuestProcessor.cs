/*
 * Quest processor for the tutorial adventure that builds its own interaction processor and tweet
 * generator when constructed.
 */
using UnityEngine;


public class TutorialQuestProcessor : QuestProcessor
{
    public TutorialQuestProcessor(TutorialAdventure inputAdventure)
    {
        myAdventure = inputAdventure;
        myInteractionProcessor = new CharacterInteractionProcessor();
        myGenerator = new TweetGenerator();
    }
}
