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
	}

	public void GetCollisionDamage(CollisionDamageArgs args)
	{
	}

	public void GetOtherDamage(OtherDamageArgs args)
	{
	}

	public void Detonate()
	{
	}

	/// <summary>
	/// Unity calls this only in the editor, so it draws nothing in device builds.
	/// </summary>
	private void OnDrawGizmos()
	{
	}
}
