using System;

/// <summary>
/// A struct, so editing a copy in a local leaves the original unchanged.
/// </summary>
[Serializable]
public struct OutfitItemData
{
    public string outfitItemName;
    public int outfitItemID;
    public int price;
    /// <summary>
    /// How the item is had in the shop: bought for price, or unlocked by a video (or a reward).
    /// </summary>
    public OutfitItemButton.Species species;
    public OutfitItemPurchaseState state;
    public UnityEngine.Transform outfitPrefab;
    public System.Collections.Generic.List<OutfitSerializableFloatProperty> properties;
}
