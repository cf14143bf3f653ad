using System.Runtime.InteropServices;
using UnityEngine;

public class OutfitItem : EquipmentItem
{
	/// <summary>
	/// Takes the item off: the limb's own graphic shows again and the item is removed.
	/// </summary>
	public override void Unequip()
	{
		this.isEquiped = false;
		if (this.currentLimbParent != null && this.currentLimbParent.GetComponent<SpriteRenderer>() != null)
		{
			this.currentLimbParent.GetComponent<SpriteRenderer>().enabled = true;
		}
		this.currentLimbParent = null;
		Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// rectTransform is marked [Optional] with no default value. Callers may leave it out, and it
	/// then arrives as null.
	/// </summary>
	public override void Equip(EquipTargetType target, IStickmanSkeletonHolder skeleton, [Optional] RectTransform rectTransform)
	{
		this.targetType = target;
		this.isEquiped = true;
		switch (target)
		{
			case EquipTargetType.animation_model:
				this.EquipAnimation(skeleton);
				break;
			case EquipTargetType.physics_model:
				this.EquipPhysics(skeleton);
				break;
			case EquipTargetType.ui_image:
				this.EquipUIImage(rectTransform);
				break;
		}
	}

	/// <summary>
	/// Keeps the item's present place under its limb as its placement.
	/// </summary>
	public virtual void SaveConfiguration()
	{
		this.localPosition = base.transform.localPosition;
		this.localRotation = base.transform.localRotation;
		this.localScale = base.transform.localScale;
	}

	/// <summary>
	/// Keeps the placement of the item and of its sub-items.
	/// </summary>
	public virtual void SaveConfigurationAll()
	{
		this.SaveConfiguration();
	}

	/// <summary>
	/// Puts the item under the limb at its placement, hiding the limb's own graphic unless
	/// showParentGraphics.
	/// </summary>
	public virtual void EquipAnimationTransform(Transform holderTransform)
	{
		this.currentLimbParent = holderTransform;
		base.transform.SetParent(holderTransform, false);
		base.transform.localPosition = this.localPosition;
		base.transform.localRotation = this.localRotation;
		base.transform.localScale = this.localScale;
		if (holderTransform.GetComponent<SpriteRenderer>() != null)
		{
			holderTransform.GetComponent<SpriteRenderer>().enabled = this.showParentGraphics;
		}
	}

	/// <summary>
	/// Puts the item on a UI image of the stickman, its placement scaled to the image by
	/// positionModifier and scaleModifier.
	/// </summary>
	public virtual void EquipUIImage(Transform rectT)
	{
		this.currentLimbParent = rectT;
		base.transform.SetParent(rectT, false);
		base.transform.localPosition = this.localPosition * this.positionModifier;
		base.transform.localRotation = this.localRotation;
		base.transform.localScale = this.localScale * this.scaleModifier;
	}

	/// <summary>
	/// Under the animated skeleton's limb named targetLimbName.
	/// </summary>
	protected virtual void EquipAnimation(IStickmanSkeletonHolder skeleton)
	{
		this.EquipAnimationTransform(StickmanSkeletonUtils.GetSkeletonLimb(skeleton.GetSkeletonLimbs(), this.targetLimbName).GetLimbTransform());
	}

	/// <summary>
	/// Under the ragdoll's limb named targetLimbName, so the item moves with the physics body.
	/// </summary>
	protected virtual void EquipPhysics(IStickmanSkeletonHolder skeleton)
	{
		this.EquipAnimationTransform(StickmanSkeletonUtils.GetSkeletonLimb(skeleton.GetSkeletonLimbs(), this.targetLimbName).GetLimbTransform());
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

	public System.Action<TempFollowSettings> onConfigurationSave;

	public float positionModifier;

	public float scaleModifier;

	public float rootScaleModifier;
}
