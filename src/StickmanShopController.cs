using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The destroy levels' shop: shows the ammo left for the levels (CommonData.levelAmmoCount).
/// </summary>
public class StickmanShopController : SinglentonMonoBehaviour<StickmanShopController>
{
	public Text ammoValueText;

	public void UpdateAmmoValue()
	{
		this.ammoValueText.text = CommonData.levelAmmoCount.ToString();
	}
}
