using System.Runtime.InteropServices;
using UnityEngine;

public class HelmetItem : OutfitItem
{
	/// <summary>
	/// rectTransform is [Optional] with no default value, so C# callers that leave it out pass
	/// null.
	/// </summary>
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
}
