/// <summary>
/// Same order as GameDifficulty, easy, medium, hard, easy being zero.
/// </summary>
public enum curTierDifficulty
{
    easy,
    medium,
    hard
}
