/*
 * Quest-choosing processor tied to a tutorial adventure through its inherited field.
 */
using UnityEngine;

public class TutorialChooseQuestProcessor : ChooseQuestProcessor
{
    public TutorialChooseQuestProcessor(TutorialAdventure inputAdventure)
    {
        myAdventure = inputAdventure;
    }
}
