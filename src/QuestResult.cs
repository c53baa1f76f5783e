/// <summary>
/// Outcome of a quest. ongoing is the zero value, so tweets and adventure data that never set a
/// result read as ongoing.
/// </summary>
public enum QuestResult
{
    ongoing,
    none,
    success,
    bonusSuccess,
    extremeSuccess,
    failure,
    betrayal
}
