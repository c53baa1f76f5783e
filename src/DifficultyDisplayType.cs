/// <summary>
/// How a quest card shows difficulty: total shows the number, percentile shows Easy, Medium or
/// Hard from the quest's difficulty percentile.
/// </summary>
public enum DifficultyDisplayType
{
    total,
    percentile
}
