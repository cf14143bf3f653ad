using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// Chest outfit item: it is worn on its own limb and equips, unequips and saves its two spine
/// sub-items with it.
/// </summary>
public class ChestItem : OutfitItem
{
	public override void Equip(EquipTargetType target, IStickmanSkeletonHolder skeleton, [Optional] RectTransform rectTransform)
	{
		base.Equip(target, skeleton, rectTransform);
		this.spine1Item.Equip(target, skeleton, rectTransform);
		this.spine2Item.Equip(target, skeleton, rectTransform);
	}

	public override void Unequip()
	{
		this.spine1Item.Unequip();
		this.spine2Item.Unequip();
		base.Unequip();
	}

	public override void SaveConfiguration()
	{
		base.SaveConfiguration();
	}

	public override void SaveConfigurationAll()
	{
		base.SaveConfigurationAll();
		this.spine1Item.SaveConfiguration();
		this.spine2Item.SaveConfiguration();
	}

	protected override void EquipAnimation(IStickmanSkeletonHolder skeleton)
	{
		base.EquipAnimation(skeleton);
	}

	protected override void EquipPhysics(IStickmanSkeletonHolder skeleton)
	{
		base.EquipPhysics(skeleton);
	}

	public OutfitItem spine1Item;

	public OutfitItem spine2Item;
}
