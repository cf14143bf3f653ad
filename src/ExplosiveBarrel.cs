/*
 * Explodes once, when a bullet hits it or another explosion reaches it, damaging and pushing what
 * lies within explosionRadius; collision damage is ignored. A neighbouring barrel on explosionMask
 * receives Explosion damage through GetOtherDamage and so detonates in turn, giving chain
 * explosions.
 */
using UnityEngine;

public class ExplosiveBarrel : MonoBehaviour, IDamageable
{
	public float explosionDamage;

	public float explosionForce;

	public float explosionRadius;

	public float explosionChainRadius;

	public float explosionUpwardsModifier;

	public AnimationCurve explosionForceCurve;

	public LayerMask explosionMask;

	public LayerMask explosionBlockMask;

	private bool detonated;

	public void GetBulletDamage(BulletDamageArgs args)
	{
		this.Detonate();
	}

	public void GetCollisionDamage(CollisionDamageArgs args)
	{
	}

	public void GetOtherDamage(OtherDamageArgs args)
	{
		if (args.damageType == OtherDamageType.Explosion)
		{
			this.Detonate();
		}
	}

	/// <summary>
	/// Explodes once: every other damageable on explosionMask within explosionRadius takes explosion
	/// damage (ExplosionDamageArgs with explosionDamage and its distance), and its body is thrown
	/// with explosionForce.
	/// </summary>
	public void Detonate()
	{
		if (this.detonated)
		{
			return;
		}
		// Set before the loop, so that when a chained barrel's blast reaches this one back,
		// Detonate returns at once instead of recursing.
		this.detonated = true;
		Vector3 position = base.transform.position;
		foreach (Collider collider in Physics.OverlapSphere(position, this.explosionRadius, this.explosionMask))
		{
			IDamageable damageable = collider.GetComponent<IDamageable>();
			// The barrel's own collider lies inside the sphere; this check keeps it from damaging
			// itself.
			if (damageable != null && !object.ReferenceEquals(damageable, this))
			{
				ExplosionDamageArgs explosion = new ExplosionDamageArgs();
				explosion.mainDamage = this.explosionDamage;
				// The distance is taken to the collider's transform position, not to its nearest
				// surface point.
				explosion.distance = Vector3.Distance(position, collider.transform.position);
				OtherDamageArgs args = new OtherDamageArgs();
				args.damageType = OtherDamageType.Explosion;
				args.type = typeof(ExplosionDamageArgs);
				args.argValue = explosion;
				damageable.GetOtherDamage(args);
			}
			if (collider.attachedRigidbody != null)
			{
				collider.attachedRigidbody.AddExplosionForce(this.explosionForce, position, this.explosionRadius, this.explosionUpwardsModifier);
			}
		}
	}

	private void OnDrawGizmos()
	{
	}
}
