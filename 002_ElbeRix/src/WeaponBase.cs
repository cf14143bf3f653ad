using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A weapon. While activated it shoots whenever ShootInput asks, at most fireRate shots a second and
/// only while its ammo supply (if it has one) has ammo. breakEvent is raised when it breaks off.
/// </summary>
public abstract class WeaponBase : MonoBehaviour
{
	public float fireRate;

	public bool activated;

	public UnityEvent breakEvent = new UnityEvent();

	protected float nextShotTime;

	public abstract IAmmoSupplyModule ammoSupplyModule { get; }

	public abstract void Shoot();

	public abstract bool ShootInput();

	protected virtual void Update()
	{
		if (!this.activated || Time.time < this.nextShotTime)
		{
			return;
		}
		IAmmoSupplyModule ammo = this.ammoSupplyModule;
		if ((ammo == null || ammo.HasAmmo()) && this.ShootInput())
		{
			this.nextShotTime = Time.time + 1f / this.fireRate;
			this.Shoot();
			if (ammo != null)
			{
				ammo.OnShoot();
			}
		}
	}
}
