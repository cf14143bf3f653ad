using System.Collections;
using UnityEngine;
using UnityEngine.Events;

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

	/// <summary>
	/// Set once the limb is cut off the body; lost limbs are left out of the body's motion.
	/// </summary>
	[HideInInspector]
	public bool isLimbLose;

	public float jointSpringMultiplier = 1f;

	public float jointDamperMultiplier = 1f;

	/// <summary>
	/// The drive spring last given by SetSpring.
	/// </summary>
	[HideInInspector]
	public JointDriveSpring spring;

	public UnityEvent<CollisionDamageArgs> collisionDamage = new UnityEvent<CollisionDamageArgs>();

	public UnityEvent<BulletDamageArgs> bulletDamage = new UnityEvent<BulletDamageArgs>();

	public UnityEvent<OtherDamageArgs> otherDamage = new UnityEvent<OtherDamageArgs>();

	/// <summary>
	/// The limb's body, as the physics controller hands it to its rigidbody functions.
	/// </summary>
	public new Rigidbody limb
	{
		get
		{
			return this.rb;
		}
	}

	public Rigidbody rigidbody
	{
		get
		{
			return this.rb;
		}
	}

	public ConfigurableJoint ConfigurableJoint
	{
		get
		{
			return base.GetComponent<ConfigurableJoint>();
		}
	}

	public override string GetLimbName()
	{
		return base.GetLimbName();
	}

	public override Transform GetLimbTransform()
	{
		return base.transform;
	}

	public override PhysicsLimbType GetPhysicsLimbType()
	{
		return this.physicsLimbType;
	}

	/// <summary>
	/// Drives the hinge toward baseAngle + targetAngleOffset with the spring's force and damper.
	/// </summary>
	public void SetSpring(JointDriveSpring jointDriveSpring)
	{
		this.spring = jointDriveSpring;
		this.SetSpring(new JointSpring
		{
			spring = jointDriveSpring.spring,
			damper = jointDriveSpring.damper,
			targetPosition = jointDriveSpring.baseAngle + jointDriveSpring.targetAngleOffset
		});
	}

	/// <summary>
	/// The root limb has no hinge, so the joint setters leave it as it is.
	/// </summary>
	public void SetSpring(JointSpring jointSpring)
	{
		if (this.hj != null)
		{
			this.hj.spring = jointSpring;
			this.hj.useSpring = true;
		}
	}

	public void SetLimits(JointLimitsStruct limits)
	{
		if (this.hj != null)
		{
			this.hj.limits = limits.GetJointLimit();
			this.hj.useLimits = true;
		}
	}

	public void EnableMotor(bool enable, float force)
	{
		if (this.hj != null)
		{
			JointMotor motor = this.hj.motor;
			motor.force = force;
			this.hj.motor = motor;
			this.hj.useMotor = enable;
		}
	}

	public void GetCollisionDamage(CollisionDamageArgs args)
	{
		this.collisionDamage.Invoke(args);
		this.physicsController.GetLimbCollisionDamage(args, this);
	}

	public void GetBulletDamage(BulletDamageArgs args)
	{
		this.bulletDamage.Invoke(args);
		this.physicsController.GetLimbBulletDamage(args, this);
	}

	public void GetOtherDamage(OtherDamageArgs args)
	{
		this.otherDamage.Invoke(args);
		this.physicsController.GetLimbOtherDamage(args, this);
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
	public void OnCollisionEnter(Collision collision)
	{
		if ((this.physicsController.groundedLayerMask.value & (1 << collision.gameObject.layer)) != 0)
		{
			this.isGrounded = true;
		}
		// The hit's damage is its relative speed scaled by this limb's modificator.
		this.GetCollisionDamage(new CollisionDamageArgs(collision, collision.relativeVelocity.magnitude * this.collisionDamageModificator));
	}

	/// <summary>
	/// Unity's matching call when that contact ends.
	/// </summary>
	public void OnCollisionExit(Collision collision)
	{
		if ((this.physicsController.groundedLayerMask.value & (1 << collision.gameObject.layer)) != 0)
		{
			this.isGrounded = false;
		}
	}
}
