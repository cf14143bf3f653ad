/*
 * Serializable outfit category with a name and id, the equipped and selected item ids, and an
 * array of its items.
 */
using System;

[Serializable]
public class OutfitItemTypeData
{
    public string typeName;
    public int typeID;
    public int equipedItemID;
    public int selectedItemID;
    public OutfitItemData[] itemsData;
}
