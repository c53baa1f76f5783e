/// <summary>
/// Party processor tied to a tutorial adventure through its inherited field.
/// </summary>
public class TutorialPartyProcessor : PartyProcessor
{
    public TutorialPartyProcessor(TutorialAdventure inputAdventure)
    {
        myAdventure = inputAdventure;
    }
}
