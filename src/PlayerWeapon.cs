using UnityEngine;

/// <summary>
/// The player's gun, one a Player_Weapon module (PlayerWeaponSystem). It shoots the level's ammo
/// (AmmoController) once each time the HUD pulls its trigger, and the HUD's rotate buttons aim it.
/// </summary>
public class PlayerWeapon : WeaponBase
{
	public Transform shootPoint;

	public float maxShootRadius;

	public float shotForce;

	public LayerMask shootLayerMask;

	/// <summary>
	/// Degrees a second a held rotate button turns the weapon.
	/// </summary>
	public float rotationSpeed;

	private bool triggerPulled;

	public override IAmmoSupplyModule ammoSupplyModule
	{
		get
		{
			return SinglentonMonoBehaviour<AmmoController>.instance.ammoSupplyModule;
		}
	}

	public override void Shoot()
	{
		base.ShootRay(this.shootPoint, this.maxShootRadius, this.shootLayerMask, this.shotForce);
	}

	/// <summary>
	/// A pulled trigger asks for one shot.
	/// </summary>
	public override bool ShootInput()
	{
		bool pulled = this.triggerPulled;
		this.triggerPulled = false;
		return pulled;
	}

	public void PullTrigger()
	{
		this.triggerPulled = true;
	}

	/// <summary>
	/// Turns the weapon in the direction (1 counter-clockwise, -1 clockwise) for this frame.
	/// </summary>
	public void Rotate(int direction)
	{
		base.transform.Rotate(0f, 0f, (float)direction * this.rotationSpeed * Time.deltaTime);
	}
}
