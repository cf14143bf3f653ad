using System.Collections.Generic;
using UnityEngine;

public class EquipmentPlayerHolder : MonoBehaviour
{
	public StickmanPhysicsController physicsController;

	public StickmanAnimationController animationController;

	public StickmanPhysicsController enemy;

	/// <summary>
	/// Keeps a separate item list for each skeleton holder, so one stickman's outfit can be cleared
	/// without touching another's.
	/// </summary>
	private Dictionary<IStickmanSkeletonHolder, List<OutfitItem>> currentEquipedItems;

	/// <summary>
	/// The outfit items by id (the outfit screen's item ids). Unity gives an unset serialized array
	/// as empty.
	/// </summary>
	public Transform[] equipmentItemsPrefabs = new Transform[0];

	/// <summary>
	/// The player wears the saved outfit from the start.
	/// </summary>
	private void Awake()
	{
		this.currentEquipedItems = new Dictionary<IStickmanSkeletonHolder, List<OutfitItem>>();
		this.HandleEvents();
		this.EquipOutfitItems(EquipTargetType.physics_model, this.physicsController);
	}

	private void HandleEvents()
	{
		base.GetComponent<StickmanPlayer>().onPlayerReset += this.LevelReset;
	}

	/// <summary>
	/// The outfit comes off with the reset of the player and is put on again.
	/// </summary>
	public void LevelReset()
	{
		this.ClearStickman(this.physicsController);
		this.EquipOutfitItems(EquipTargetType.physics_model, this.physicsController);
	}

	public void EquipAnimationController()
	{
		this.EquipOutfitItems(EquipTargetType.animation_model, this.animationController);
	}

	/// <summary>
	/// Puts on the holder a copy of every item saved as equiped (DataString.OUTFIT_ITEM_ + id).
	/// </summary>
	public void EquipOutfitItems(EquipTargetType targetType, IStickmanSkeletonHolder holder)
	{
		List<OutfitItem> items = new List<OutfitItem>();
		for (int i = 0; i < this.equipmentItemsPrefabs.Length; i++)
		{
			if (PlayerPrefs.GetInt(DataString.OUTFIT_ITEM_ + i) == (int)OutfitItemPurchaseState.equiped)
			{
				OutfitItem item = Object.Instantiate<Transform>(this.equipmentItemsPrefabs[i]).GetComponent<OutfitItem>();
				item.Equip(targetType, holder);
				items.Add(item);
			}
		}
		this.currentEquipedItems[holder] = items;
	}

	public void ClearStickman(IStickmanSkeletonHolder holder)
	{
		if (this.currentEquipedItems.ContainsKey(holder))
		{
			foreach (OutfitItem item in this.currentEquipedItems[holder])
			{
				item.Unequip();
			}
			this.currentEquipedItems.Remove(holder);
		}
	}

	private void OnPlayerJump()
	{
	}
}
