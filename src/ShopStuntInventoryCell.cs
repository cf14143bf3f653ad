using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of the two stunt slots of the pose shop (left and right, as the two in-game stunt
/// buttons): it holds the key of the stunt placed on it and shows its icon. A click places the
/// shop's selected stunt on it.
/// </summary>
public class ShopStuntInventoryCell : MonoBehaviour
{
	public StuntShopManager stuntShopManager;

	public Image stuntIconImage;

	public string currentStunt;

	public void SetStunt(string stunt, Sprite icon)
	{
		this.currentStunt = stunt;
		this.stuntIconImage.sprite = icon;
		this.stuntIconImage.enabled = !string.IsNullOrEmpty(stunt);
	}

	public void HandleClick()
	{
		this.stuntShopManager.EquipSelectedStunt(this);
	}
}
