using UnityEngine;
using UnityEngine.UI;

public class OutfitItemButton : MonoBehaviour
{
	/// <summary>
	/// Shows the outfit of its data row (startOutfit is the outfit id); without such an outfit the
	/// button hides.
	/// </summary>
	public void SetData()
	{
		Outfit outfit = this.manager.GetOufitWithId(this.data.startOutfit);
		base.gameObject.SetActive(outfit != null);
		if (outfit != null)
		{
			this.SetData(outfit.outfitCanvasManager, outfit.itemId, outfit.name, outfit.price, outfit.targetAds, outfit.species, outfit.state);
			this.icon.sprite = this.manager.listDataOutfit.icon[outfit.itemId];
		}
	}

	/// <summary>
	/// targetAds is the ad-watch target. _species and _state set what the button offers and how it
	/// looks.
	/// </summary>
	public void SetData(OutfitCanvasManager _outfitCanvasManager, int _itemId, string _name, string _price, int targetAds, OutfitItemButton.Species _species, OutfitItemButton.OutfitItemButtonState _state)
	{
		this.manager = _outfitCanvasManager;
		this.itemId = _itemId;
		this.targetWatchAd = targetAds;
		this.SetInformation(_name, _price, _species, targetAds);
		this.SetButtonState(_state);
	}

	private void SetButtonState(OutfitItemButton.OutfitItemButtonState state)
	{
		this.outfitItemButtonState = state;
		switch (state)
		{
			case OutfitItemButton.OutfitItemButtonState.equiped:
				this.SetEquiped();
				break;
			case OutfitItemButton.OutfitItemButtonState.unlocked:
				this.SetUnlocked();
				break;
			default:
				this.SetLocked();
				break;
		}
	}

	public void HandleClick()
	{
		this.manager.HandleItemClick(this.itemId);
	}

	private void SetEquiped()
	{
		this.locked.SetActive(false);
		this.currentButton.SetActive(false);
		this.equipIcon.SetActive(true);
	}

	private void SetUnlocked()
	{
		this.locked.SetActive(false);
		this.currentButton.SetActive(false);
		this.equipIcon.SetActive(false);
	}

	/// <summary>
	/// A locked item shows the way to have it: its price, its video, or the event it comes from.
	/// </summary>
	private void SetLocked()
	{
		this.locked.SetActive(true);
		this.currentButton.SetActive(true);
		this.equipIcon.SetActive(false);
	}

	private void SetInformation(string stringName, string stringPrice, OutfitItemButton.Species species, int targetVideo)
	{
		this.nameText.text = stringName;
		this.itemPriceText.text = stringPrice;
		this.targetVideoText.text = targetVideo.ToString();
		this.eventText.text = species.ToString();
		this.price.SetActive(false);
		this.video.SetActive(false);
		this.eventButton.SetActive(false);
		this.currentButton = (species == OutfitItemButton.Species.BUY) ? this.price : ((species == OutfitItemButton.Species.VIDEO) ? this.video : this.eventButton);
	}

	/// <summary>
	/// The price button: asks to confirm buying this item.
	/// </summary>
	public void PurchaseSelectedItem()
	{
		this.manager.TurnOnDialog(this.itemId);
	}

	/// <summary>
	/// The video button: a watched video (WATCH_SUCC) unlocks the item.
	/// </summary>
	public void ButtonWatchVideo()
	{
		AdsManager.Instance.showVideoReward(delegate(AdsManager.TYPEADS typeads)
		{
			if (typeads == AdsManager.TYPEADS.WATCH_SUCC)
			{
				this.SuccessVideo();
			}
		});
	}

	private void SuccessVideo()
	{
		this.Claim();
	}

	public void Claim()
	{
		this.manager.ClaimOutfitFromWatchVideo(this.itemId);
	}

	/// <summary>
	/// The outfit this button shows: startOutfit is its id (set by its cell view before SetData()).
	/// </summary>
	public DataOutfit data;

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
