/// <summary>
/// Zero is unset; contract and ticket match MerchantPerk's two kinds.
/// </summary>
public enum ToolTipType
{
    unset,
    trait,
    contract,
    ticket
}
