using UnityEngine;

/// <summary>
/// A collision on a damageable: the collision and the damage it carries.
/// </summary>
public class CollisionDamageArgs
{
	public Collision collision;

	public float damage;

	public CollisionDamageArgs(Collision collision, float damage)
	{
		this.collision = collision;
		this.damage = damage;
	}

	/// <summary>
	/// The damage scaled by the receiver's modifier and the damage normalizer (0.001), as
	/// BulletDamageArgs.getDamage.
	/// </summary>
	public float getDamage(float modifier)
	{
		return this.damage * modifier * StickmanPlayer.damageNormalizer;
	}
}
