/*
 * Makes one arms item stand for four pieces: besides itself, it equips, unequips and saves the
 * rarm2, larm1 and larm2 items with the same arguments.
 */
using UnityEngine;

public class ArmsItem : OutfitItem
{
	public override void Equip(EquipTargetType target, IStickmanSkeletonHolder skeleton, [System.Runtime.InteropServices.Optional] RectTransform rectTransform)
	{
		base.Equip(target, skeleton, rectTransform);
		this.rarm2Item.Equip(target, skeleton, rectTransform);
		this.larm1Item.Equip(target, skeleton, rectTransform);
		this.larm2Item.Equip(target, skeleton, rectTransform);
	}

	public override void Unequip()
	{
		// The parts come off before the base item, the reverse of the order in Equip.
		this.rarm2Item.Unequip();
		this.larm1Item.Unequip();
		this.larm2Item.Unequip();
		base.Unequip();
	}

	public override void SaveConfigurationAll()
	{
		base.SaveConfigurationAll();
		// Each part saves only its own configuration.
		this.rarm2Item.SaveConfiguration();
		this.larm1Item.SaveConfiguration();
		this.larm2Item.SaveConfiguration();
	}

	public OutfitItem rarm2Item;

	public OutfitItem larm1Item;

	public OutfitItem larm2Item;
}
