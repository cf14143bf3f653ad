using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each field points to a further OutfitItem, so one foot outfit covers several leg parts besides
/// this item.
/// </summary>
public class FootsItem : OutfitItem
{
	public OutfitItem rleg2Item;

	public OutfitItem rleg3Item;

	public OutfitItem lleg1Item;

	public OutfitItem lleg2Item;

	public OutfitItem lleg3Item;
}
