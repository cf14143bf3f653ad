using UnityEngine;

/// <summary>
/// The player's ammo in a destroy level: what is left of it pays a bonus when the level is won.
/// </summary>
public class AmmoController : SinglentonMonoBehaviour<AmmoController>
{
	public IAmmoSupplyModule ammoSupplyModule;

	public int bonusPerAmmo;

	/// <summary>
	/// True while the ammo is complete: not one shot of it used.
	/// </summary>
	public bool CheckThatAmmoCompleted()
	{
		return this.ammoSupplyModule.GetCurrentAmmoCount() == this.ammoSupplyModule.GetMaxAmmoCount();
	}

	/// <summary>
	/// bonusPerAmmo for each shot left: 5 left at 10 each pay 50.
	/// </summary>
	public int GetWinLevelBonusByCurrentAmmo()
	{
		return this.ammoSupplyModule.GetCurrentAmmoCount() * this.bonusPerAmmo;
	}
}
