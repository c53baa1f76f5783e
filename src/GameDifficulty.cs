/// <summary>
/// Chosen in the main menu; the button's int is cast to this, so the order is easy, medium, hard.
/// </summary>
public enum GameDifficulty
{
    easy,
    medium,
    hard
}
