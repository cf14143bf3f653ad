using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// Chest outfit item whose overrides are all empty, so equipping, unequipping and saving do nothing
/// here.
/// </summary>
public class ChestItem : OutfitItem
{
	public override void Equip(EquipTargetType target, IStickmanSkeletonHolder skeleton, [Optional] RectTransform rectTransform)
	{
	}

	public override void Unequip()
	{
	}

	public override void SaveConfiguration()
	{
	}

	public override void SaveConfigurationAll()
	{
	}

	protected override void EquipAnimation(IStickmanSkeletonHolder skeleton)
	{
	}

	protected override void EquipPhysics(IStickmanSkeletonHolder skeleton)
	{
	}

	public OutfitItem spine1Item;

	public OutfitItem spine2Item;
}
