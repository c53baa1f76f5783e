/// <summary>
/// Three states of a camp upgrade: unavailable, available, or already purchased.
/// </summary>
public enum CampUpgradeAvailability
{
    unAvailable,
    available,
    purchased
}
