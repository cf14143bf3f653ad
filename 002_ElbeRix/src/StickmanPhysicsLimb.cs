using System.Collections;
using UnityEngine;

public class StickmanPhysicsLimb : StickmanSkeletonLimb, IDamageable
{
	public StickmanPhysicsController physicsController;

	public Rigidbody rb;

	public HingeJoint hj;

	public PhysicsLimbType physicsLimbType;

	[HideInInspector]
	public JointAngleCalculationInfo jointAngleCalculationInfo;

	public bool isGrounded;

	public float collisionDamageModificator;

	public float defaultLimbMass;

	/// <summary>
	/// Keeping the coroutine handle lets StopCoroutine end this one animation.
	/// </summary>
	private Coroutine damageColorAnimation;

	private Coroutine destroyColorAnimation;

	public SpriteRenderer spriteRenderer;

	public Color normalLimbColor;

	public override string GetLimbName()
	{
		return null;
	}

	public override Transform GetLimbTransform()
	{
		return null;
	}

	public override PhysicsLimbType GetPhysicsLimbType()
	{
		return default(PhysicsLimbType);
	}

	public void GetCollisionDamage(CollisionDamageArgs args)
	{
	}

	public void GetBulletDamage(BulletDamageArgs args)
	{
	}

	public void GetOtherDamage(OtherDamageArgs args)
	{
	}

	public void DamageColorAnimation(Color startColor, Color finalColor, float transitionIn, float transitionOut)
	{
	}

	public IEnumerator damageColorAnimationCoroutine(Color startColor, Color finalColor, float transitionIn, float transitionOut)
	{
		return null;
	}

	public void DestroyColorAnimation(Color finalColor, float delay, float destroyTime)
	{
	}

	private IEnumerator destroyColorAnimationCoroutine(Color finalColor, float delay, float destroyTime)
	{
		return null;
	}

	/// <summary>
	/// Unity calls this by name when this limb's collider starts touching another; at least one of
	/// the two needs a Rigidbody.
	/// </summary>
	public void OnCollisionEnter(Collision _collision)
	{
	}

	/// <summary>
	/// Unity's matching call when that contact ends.
	/// </summary>
	public void OnCollisionExit(Collision collision)
	{
	}
}
