using UnityEngine;
using UnityEngine.UI;

public class OutfitItemButton : MonoBehaviour
{
	/// <summary>
	/// targetAds is the ad-watch target. _species and _state set what the button offers and how it
	/// looks.
	/// </summary>
	public void SetData(OutfitCanvasManager _outfitCanvasManager, int _itemId, string _name, string _price, int targetAds, OutfitItemButton.Species _species, OutfitItemButton.OutfitItemButtonState _state)
	{
	}

	private void SetButtonState(OutfitItemButton.OutfitItemButtonState state)
	{
	}

	public void HandleClick()
	{
	}

	private void SetEquiped()
	{
	}

	private void SetUnlocked()
	{
	}

	private void SetLocked()
	{
	}

	private void SetInformation(string stringName, string stringPrice, OutfitItemButton.Species species, int targetVideo)
	{
	}

	public void PurchaseSelectedItem()
	{
	}

	public void ButtonWatchVideo()
	{
	}

	private void SuccessVideo()
	{
	}

	public void Claim()
	{
	}

	public OutfitCanvasManager manager;

	/// <summary>
	/// Serialized, so the Inspector can set this as well as SetData.
	/// </summary>
	[SerializeField]
	private int targetWatchAd;

	public Text nameText;

	public int itemId;

	public Image icon;

	private GameObject currentButton;

	public GameObject price;

	public GameObject video;

	public GameObject claim;

	public GameObject eventButton;

	public GameObject locked;

	public GameObject equipIcon;

	public Text itemPriceText;

	public Text itemVideoText;

	public Text targetVideoText;

	public Text eventText;

	private OutfitItemButton.OutfitItemButtonState outfitItemButtonState;

	/// <summary>
	/// The values are 0 to 3 by declaration order. Inserting or reordering members shifts any
	/// number already stored.
	/// </summary>
	public enum Species
	{
		BUY,
		VIDEO,
		DAILY,
		GIFTBOX
	}

	/// <summary>
	/// locked = 0, unlocked = 1, equiped = 2 by order. Reordering changes the meaning of stored
	/// values.
	/// </summary>
	public enum OutfitItemButtonState
	{
		locked,
		unlocked,
		equiped
	}
}
