/// <summary>
/// The three purchase states of an outfit item: locked, unlocked and equiped.
/// </summary>
public enum OutfitItemPurchaseState
{
    locked,
    unlocked,
    equiped
}
