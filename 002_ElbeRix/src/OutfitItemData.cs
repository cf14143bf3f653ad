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
    public OutfitItemPurchaseState state;
    public UnityEngine.Transform outfitPrefab;
    public System.Collections.Generic.List<OutfitSerializableFloatProperty> properties;
}
