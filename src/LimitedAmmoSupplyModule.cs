/*
 * Ammo count that one shot lowers and a reload refills.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

[Serializable]
public class LimitedAmmoSupplyModule : IAmmoSupplyModule
{
	public int maxAmmo;

	public int currentAmmo;

	public LimitedAmmoSupplyModule(int _maxAmmo, int _currentAmmo)
	{
		this.maxAmmo = _maxAmmo;
		this.currentAmmo = _currentAmmo;
	}

	public override void OnShoot()
	{
		this.currentAmmo--;
		// The clamp keeps an empty magazine at 0 and caps the count at 25 rather than at maxAmmo.
		this.currentAmmo = Mathf.Clamp(this.currentAmmo, 0, 25);
	}

	public override void Reload()
	{
		// Reload refills to 25 for the sniper and 7 for any other weapon, ignoring maxAmmo.
		this.currentAmmo = ((CommonData.currentPlayerWeaponModule == Player_Weapon.Sniper) ? 25 : 7);
	}

	public override bool HasAmmo()
	{
		return this.currentAmmo > 0;
	}

	public override int GetCurrentAmmoCount()
	{
		return this.currentAmmo;
	}

	public override int GetMaxAmmoCount()
	{
		return this.maxAmmo;
	}
}
