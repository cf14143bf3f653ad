/*
 * Base for wearable items, keeping isEquiped and targetType, with Equip and Unequip left empty to
 * override.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class EquipmentItem : MonoBehaviour
{
	public bool isEquiped;

	public EquipTargetType targetType;

	public virtual void Unequip()
	{
	}

	public virtual void Equip(EquipTargetType target, IStickmanSkeletonHolder skeleton, [Optional] RectTransform rectTransform)
	{
	}
}
