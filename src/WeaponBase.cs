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

	/// <summary>
	/// A shot along the shoot point's right: the first damageable it reaches within maxDistance takes
	/// bullet damage of force.
	/// </summary>
	protected void ShootRay(Transform shootPoint, float maxDistance, LayerMask layerMask, float force)
	{
		RaycastHit hit;
		if (Physics.Raycast(shootPoint.position, shootPoint.right, out hit, maxDistance, layerMask))
		{
			IDamageable damageable = hit.collider.GetComponent<IDamageable>();
			if (damageable != null)
			{
				BulletDamageArgs args = new BulletDamageArgs(force);
				args.hitInfo = hit;
				damageable.GetBulletDamage(args);
			}
		}
	}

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
			// The round is spent before the shot lands, so a winning shot's round is not paid back.
			if (ammo != null)
			{
				ammo.OnShoot();
			}
			this.Shoot();
		}
	}
}
