using System.Runtime.InteropServices;
using UnityEngine;

public class OutfitItem : EquipmentItem
{
	public override void Unequip()
	{
	}

	/// <summary>
	/// rectTransform is marked [Optional] with no default value. Callers may leave it out, and it
	/// then arrives as null.
	/// </summary>
	public override void Equip(EquipTargetType target, IStickmanSkeletonHolder skeleton, [Optional] RectTransform rectTransform)
	{
	}

	public virtual void SaveConfiguration()
	{
	}

	public virtual void SaveConfigurationAll()
	{
	}

	public virtual void EquipAnimationTransform(Transform holderTransform)
	{
	}

	public virtual void EquipUIImage(Transform rectT)
	{
	}

	protected virtual void EquipAnimation(IStickmanSkeletonHolder skeleton)
	{
	}

	protected virtual void EquipPhysics(IStickmanSkeletonHolder skeleton)
	{
	}

	public OutfitItem()
	{
	}

	/// <summary>
	/// These fields hold the placement settings: the limb to attach to, and the local position,
	/// rotation and scale under it.
	/// </summary>
	public string targetLimbName;

	public Vector3 localPosition;

	public Quaternion localRotation;

	public Vector3 localScale;

	public Transform currentLimbParent;

	public bool showParentGraphics;

	public float positionModifier;

	public float scaleModifier;

	public float rootScaleModifier;
}
