/// <summary>
/// Kinds of camp upgrade, with unset as the default zero value.
/// </summary>
public enum CampUpgradeType
{
    unset,
    QuestSwipe,
    CharacterSwipe,
    SuperLike,
    BonusGold,
    CharacterLevel
}
