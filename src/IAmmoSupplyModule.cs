/*
 * A base ammo module whose methods do nothing or report zero, and false for HasAmmo.
 */
using UnityEngine;

public class IAmmoSupplyModule
{
	public virtual void OnShoot()
	{
	}

	public virtual void Reload()
	{
	}

	public virtual bool HasAmmo()
	{
		return default(bool);
	}

	public virtual int GetCurrentAmmoCount()
	{
		return 0;
	}

	public virtual int GetMaxAmmoCount()
	{
		return 0;
	}
}
