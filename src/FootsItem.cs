using System.Runtime.InteropServices;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each field points to a further OutfitItem, so one foot outfit covers several leg parts besides
/// this item; they are equipped, unequipped and saved with it.
/// </summary>
public class FootsItem : OutfitItem
{
	public override void Equip(EquipTargetType target, IStickmanSkeletonHolder skeleton, [Optional] RectTransform rectTransform)
	{
		base.Equip(target, skeleton, rectTransform);
		this.rleg2Item.Equip(target, skeleton, rectTransform);
		this.rleg3Item.Equip(target, skeleton, rectTransform);
		this.lleg1Item.Equip(target, skeleton, rectTransform);
		this.lleg2Item.Equip(target, skeleton, rectTransform);
		this.lleg3Item.Equip(target, skeleton, rectTransform);
	}

	public override void Unequip()
	{
		this.rleg2Item.Unequip();
		this.rleg3Item.Unequip();
		this.lleg1Item.Unequip();
		this.lleg2Item.Unequip();
		this.lleg3Item.Unequip();
		base.Unequip();
	}

	public override void SaveConfigurationAll()
	{
		base.SaveConfigurationAll();
		this.rleg2Item.SaveConfiguration();
		this.rleg3Item.SaveConfiguration();
		this.lleg1Item.SaveConfiguration();
		this.lleg2Item.SaveConfiguration();
		this.lleg3Item.SaveConfiguration();
	}

	public OutfitItem rleg2Item;

	public OutfitItem rleg3Item;

	public OutfitItem lleg1Item;

	public OutfitItem lleg2Item;

	public OutfitItem lleg3Item;
}
