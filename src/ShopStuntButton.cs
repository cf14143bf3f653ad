using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One stunt of a row in the pose shop: its name, icon, price while locked, and a background in
/// the colour of its state. Every button of a row gets the row's DataStunt and shows the stunt at
/// its own index; a button without a stunt hides.
/// </summary>
public class ShopStuntButton : MonoBehaviour
{
	public int index;

	public Stunt stunt;

	public DataStunt dataStunt;

	public Text nameText;

	public Text priceText;

	public Image icon;

	public Image background;

	public StuntButtonStatesColors colors;

	public void SetData(DataStunt data)
	{
		this.dataStunt = data;
		this.stunt = (data != null && this.index < data.stunts.Count) ? data.stunts[this.index] : null;
		base.gameObject.SetActive(this.stunt != null);
		if (this.stunt == null)
		{
			return;
		}
		this.nameText.text = this.stunt.nameShow;
		this.priceText.text = this.stunt.price;
		this.priceText.gameObject.SetActive(this.stunt.stuntButtonState == StuntButtonState.locked);
		this.icon.sprite = this.stunt.sprite;
		switch (this.stunt.stuntButtonState)
		{
			case StuntButtonState.equiped:
				this.background.color = this.colors.equipedColor;
				break;
			case StuntButtonState.unlocked:
				this.background.color = this.colors.unlockedColor;
				break;
			default:
				this.background.color = this.colors.lockedColor;
				break;
		}
	}

	/// <summary>
	/// A locked stunt asks to be bought, an owned one is selected.
	/// </summary>
	public void HandleClick()
	{
		if (this.stunt.stuntButtonState == StuntButtonState.locked)
		{
			this.stunt.stuntShopManager.BuyPose(this.stunt.idPose);
		}
		else
		{
			this.stunt.stuntShopManager.HandleClick(this.stunt.idPose);
		}
	}
}
