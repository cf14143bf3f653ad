/*
 * An outfit item with no behaviour of its own. Each override passes straight to the OutfitItem
 * base, so equipping, unequipping, saving and physics work exactly as they do for the base.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class HelmetItem : OutfitItem
{
	public override void Equip(EquipTargetType target, IStickmanSkeletonHolder skeleton, [Optional] RectTransform rectTransform)
	{
		base.Equip(target, skeleton, rectTransform);
	}

	public override void Unequip()
	{
		base.Unequip();
	}

	public override void SaveConfiguration()
	{
		base.SaveConfiguration();
	}

	public override void SaveConfigurationAll()
	{
		base.SaveConfigurationAll();
	}

	protected override void EquipAnimation(IStickmanSkeletonHolder skeleton)
	{
		base.EquipAnimation(skeleton);
	}

	protected override void EquipPhysics(IStickmanSkeletonHolder skeleton)
	{
		base.EquipPhysics(skeleton);
	}
}
