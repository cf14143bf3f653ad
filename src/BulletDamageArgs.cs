using UnityEngine;

/// <summary>
/// A bullet hit on a damageable: the bullet's damage and where it hit.
/// </summary>
public class BulletDamageArgs
{
	public float damage;

	public RaycastHit hitInfo;

	public BulletDamageArgs(float damage)
	{
		this.damage = damage;
	}

	/// <summary>
	/// The damage scaled by the receiver's modifier and the damage normalizer (0.001): 1000 with a
	/// modifier of 25 gives 25.
	/// </summary>
	public float getDamage(float modifier)
	{
		return this.damage * modifier * StickmanPlayer.damageNormalizer;
	}
}
