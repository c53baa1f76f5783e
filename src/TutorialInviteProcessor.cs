/// <summary>
/// Invite processor tied to a tutorial adventure through its inherited field.
/// </summary>
public class TutorialInviteProcessor : InviteProcessor
{

    public TutorialInviteProcessor(TutorialAdventure inputAdventure)
    {
        myAdventure = inputAdventure;
    }
}
