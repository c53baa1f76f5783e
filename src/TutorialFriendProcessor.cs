/// <summary>
/// Friend processor tied to a tutorial adventure through its inherited field.
/// </summary>
public class TutorialFriendProcessor : FriendProcessor
{
    public TutorialFriendProcessor(TutorialAdventure inputAdventure)
    {
        myAdventure = inputAdventure;
    }
}
