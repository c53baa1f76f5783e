/// <summary>
/// Column indexes of a trait bonus row ('^'-separated): id, unlock level, short description, bonus
/// description.
/// </summary>
public enum TraitBonusParams
{
    Id = 0,
    Level = 1,
    ShortHand = 2,
    BonusDesc = 3
}
