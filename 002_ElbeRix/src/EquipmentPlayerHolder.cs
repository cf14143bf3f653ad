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

	public Transform[] equipmentItemsPrefabs;

	private void Awake()
	{
	}

	private void HandleEvents()
	{
	}

	public void LevelReset()
	{
	}

	public void EquipAnimationController()
	{
	}

	public void EquipOutfitItems(EquipTargetType targetType, IStickmanSkeletonHolder holder)
	{
	}

	public void ClearStickman(IStickmanSkeletonHolder holder)
	{
	}

	private void OnPlayerJump()
	{
	}
}
