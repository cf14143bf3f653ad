using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ragdoll body of the stick figure: raises limb damage events, sets joint springs from the current
/// JointsFrequencyState and keeps hinge joints in step with the animation skeleton.
/// </summary>
public class StickmanPhysicsController : MonoBehaviour, IStickmanSkeletonHolder
{
	public delegate void ComponentFunc<T>(T component) where T : Component;
	public delegate void TransformFunc(Transform t);
	public delegate void RigidbodyFunc(Rigidbody rb);

	///CHARACTER PHYSICS PART STARTS

	[HideInInspector]
	public StickmanPhysicsAnimation animationPhysicsController;

	public StickmanPhysicsLimb[] physicsLimbs;
	public StickmanPhysicsLimb[] torqueControllPhysicsLimbs;

	public LayerMask groundedLayerMask;

	[System.Serializable]
	public class GrabLimb
	{
		public Rigidbody limb;
		public Transform grabPoint;
		public HingeJoint connectionHJ;
		public float lastGrabTime = -1;
		public Transform lastGrabObject;
		public GrabLimbState state = GrabLimbState.none;
	}

	public enum GrabLimbState
	{
		none,
		grab
	}

	[System.Serializable]
	public class JointsFrequencyStateCondition
	{
		public JointsFrequencyState stateValue;
		public float minAirTimeNeeded = 1f;
		public float minGroundTimeNeeded = 1f;
	}

	[System.Serializable]
	public class DamageEffectParameters
	{
		public float minCollisionDamageThreshold = 0.3f;
		public float maxCollisionDamage = 7;
		public Color maxDamageColor = Color.white;
		public Color normalLimbColor = Color.white;
		public AnimationCurve colorLerpCurve = null;
	}

	public enum PhysicsCharacterOrientation
	{
		right,
		left
	}
	[Header("Character orientation along X axis: right/left")]
	public PhysicsCharacterOrientation physicsCharacterOrientation = PhysicsCharacterOrientation.right;

	public float airTorqueTimeThreshold = 1f;

	[Header("Grab parameters")]
	public bool useAutoGrab = false;
	public LayerMask grabMask;
	public float grabBreakForce = 10;
	public float grabBreakTorque = 500;
	public float grabRadius = 0.1f;
	public float autoGrabUpdateRate = 0.3f;
	public float onGrabLostDelay = 0.1f;

	public GrabLimb[] grabLimbs;

	float lastAutoGrabUpdate = 0;
	bool lastCanGrabState = true;

	public bool isGrabbing
	{
		get
		{
			// Only the first grab limb decides; grabLimbs must hold at least one entry or this
			// throws.
			return grabLimbs[0].state == GrabLimbState.grab;
		}
	}

	public delegate void LimbCollisionDamageEvent(CollisionDamageArgs args, StickmanPhysicsLimb limb);
	public LimbCollisionDamageEvent OnLimbCollisionDamage = null;
	public delegate void LimbBulletDamageEvent(BulletDamageArgs args, StickmanPhysicsLimb limb);
	public LimbBulletDamageEvent OnLimbBulletDamage = null;
	public delegate void LimbOtherDamageEvent(OtherDamageArgs args, StickmanPhysicsLimb limb);
	public LimbOtherDamageEvent OnLimbOtherDamage = null;

	[Header("Damage parameters")]
	public DamageEffectParameters collisionDamageParameters;
	public LimbCollisionEvent OnLimbCollision = null;

	public int damageCount = 0;
	public float damageSum = 0;
	public float averageDamageSum = 0;

	public void GetLimbCollisionDamage(CollisionDamageArgs args, StickmanPhysicsLimb limb)
	{
		if (OnLimbCollisionDamage != null)
			OnLimbCollisionDamage(args, limb);
	}

	public void GetLimbBulletDamage(BulletDamageArgs args, StickmanPhysicsLimb limb)
	{
		if (OnLimbBulletDamage != null)
			OnLimbBulletDamage(args, limb);
	}

	public void GetLimbOtherDamage(OtherDamageArgs args, StickmanPhysicsLimb limb)
	{
		if (OnLimbOtherDamage != null)
			OnLimbOtherDamage(args, limb);
	}

	public void StepGrab()
	{
	}
	
	public void Ungrab(bool backend = false)
	{
		// Returns early when the first grab limb is not grabbing, even if other grab limbs are.
		if (!isGrabbing)
			return;

		foreach (var i in grabLimbs)
		{
			i.state = GrabLimbState.none;
			// Destroy takes effect at the end of the frame, so the hinge still holds until then.
			Destroy(i.connectionHJ);
		}
	}

	private void FixedUpdate()
	{
	}

	///CHARACTER PHYSICS PART ENDS

	///CHARACTER ANIMATION PART STARTS

	public JointsFrequencyStateCondition[] jointsFrequencyConditions;

	[SerializeField]
	private JointsFrequencyState _jointsFrequencyState;
	public JointsFrequencyState jointsFrequencyState
	{
		get
		{
			return _jointsFrequencyState;
		}
		set
		{
			_jointsFrequencyState = value;
		}
	}

	[Header("Buoyancy settings")]
	public bool useBuoyancyPhysics = false;
	float buoyancyFactor;
	float buoyancyDamper;
	float buoyancySinking;
	Vector3 buoyancyCenterOfMass;
	
	RigidbodyFunc defaultCloneRbFunc = null;
	
	[HideInInspector]
	public bool isGrounded;
	float lastGroundTouchTime;

	float lastInAirTime;

	float inAirEnterTime;
	float groundEnterTime;

	//Assignable part

	[Header("doSystem: MOVING WITH MANUAL ROTATION")]
	public bool doSystem = false;
	public float force = 2.35f;
	public float upwardForce = 1.2f;
	public float offset = 0;
	public Transform[] followLimbs;

	Dictionary<SpriteRenderer, bool> cachedGraphicsState;
	bool isGraphicsShown = false;

	public void UseComponentFunc<T>(ComponentFunc<T> componentFunc) where T : Component
	{
		T[] comp = GetComponentsInChildren<T>();
		foreach (var i in comp)
		{
			// The static Equals goes through Unity's Object.Equals, which also treats destroyed
			// components as null, so they are skipped.
			if (!Equals(i, null))
				componentFunc(i);
		}
	}

	public StickmanSkeletonLimb[] GetSkeletonLimbs()
	{
		return null;
	}

	public void ShowAllGraphics(bool show)
	{
		// Inactive children are included; renderers without a sprite keep their current rendering
		// state.
		var sr = GetComponentsInChildren<SpriteRenderer>(true);

		foreach (var i in sr)
		{
			if (i.sprite != null)
			{
				i.forceRenderingOff = !show;
			}
		}
	}

	void ShowAllGraphics(Dictionary<SpriteRenderer, bool> cache)
	{
		foreach (var i in cache)
		{
			// A cached value of true means the renderer is shown.
			i.Key.forceRenderingOff = !i.Value;
		}
	}

	public void StabilizePose()
	{
	}

	public void ApplyJointsFrequency()
	{
		var jtfq = jointsFrequencyState;

		float jt = 0, jf = 0;

		jt = Shared.jointsFrequencyConstants[jtfq].defaultJointsSpring.spring;
		jf = Shared.jointsFrequencyConstants[jtfq].defaultJointsSpring.damper;

		foreach (var i in physicsLimbs)
		{
			// With spring 100 and a multiplier of 0.5, every limb gets 50; limbs in PhysicsLimbs
			// are scaled again, so 50 × 2 = 100.
			var ijt = jt * Shared.jointsFrequencyConstants[jtfq].defaultJointsSpringMult;
			var ijf = jf * Shared.jointsFrequencyConstants[jtfq].defaultJointsSpringMult;

			if (StickmanPhysicsAnimation.PhysicsLimbs.Contains(i))
			{
				ijt *= Shared.jointsFrequencyConstants[jtfq].defaultPhysicalLimbsJointsSpringMult;
				ijf *= Shared.jointsFrequencyConstants[jtfq].defaultPhysicalLimbsJointsSpringMult;
			}

			var jds = new JointDriveSpring();

			jds.spring = ijt;
			jds.damper = ijf;
			jds.targetAngleOffset = Shared.jointsFrequencyConstants[jtfq].defaultTargetAngleOffset;
			jds.baseAngle = Shared.jointsFrequencyConstants[jtfq].defaultBaseAngle;

			i.SetSpring(jds);
		}

		var etgt = Shared.jointsFrequencyConstants[jtfq].eyesTargetSpring;

		animationPhysicsController.eyeLimbs.torsoEyesJoint.spring.spring = etgt.spring;
		animationPhysicsController.eyeLimbs.torsoEyesJoint.spring.damper = etgt.damper;
		animationPhysicsController.eyeLimbs.torsoEyesJoint.spring.targetAngleOffset = etgt.targetAngleOffset;
		animationPhysicsController.eyeLimbs.torsoEyesJoint.spring.baseAngle = etgt.baseAngle;
		animationPhysicsController.eyeLimbs.torsoEyesJoint.spring.inertiaAngle = etgt.inertiaAngle;

		animationPhysicsController.eyeLimbs.eyeJoint.useSpring = true;
		// The eye hinge uses the torso eye spring scaled by its own multiplier, for example 40 ×
		// 0.25 = 10.
		animationPhysicsController.eyeLimbs.eyeJoint.spring = etgt.spring * Shared.jointsFrequencyConstants[jtfq].eyesJointsSpringMult;
		animationPhysicsController.eyeLimbs.eyeJoint.damper = etgt.damper * Shared.jointsFrequencyConstants[jtfq].eyesJointsSpringMult;

		if (useBuoyancyPhysics)
		{
			buoyancyFactor = Shared.jointsFrequencyConstants[jtfq].buoyancyFactor;
			buoyancyDamper = Shared.jointsFrequencyConstants[jtfq].buoyancyDamper;
			buoyancySinking = Shared.jointsFrequencyConstants[jtfq].buoyancySinking;
			buoyancyCenterOfMass = Shared.jointsFrequencyConstants[jtfq].buoyancyCenterOfMass;
		}
	}
	
	public void UpdateJointsFreqency()
	{
		// Only runs while SetupUIController.instance exists, and it always checks ground time.
		if (SetupUIController.instance != null)
		{
			var res = GetJointsFrequencyStateByCondition(Shared.jointsFrequencyConstants[jointsFrequencyState].groundedTime, "ground");
			jointsFrequencyState = res;
		}
	}
	
	private JointsFrequencyState GetJointsFrequencyStateByCondition(float timeValue, string checkType)
	{
		// The first matching condition wins, so list them from the highest threshold down. With
		// ground thresholds [3, 1], a time of 2 picks the second one.
		for (int i = 0; i < jointsFrequencyConditions.Length; i++)
		{
			// Any checkType other than "air" uses the ground threshold.
			var val = checkType == "air" ? jointsFrequencyConditions[i].minAirTimeNeeded : jointsFrequencyConditions[i].minGroundTimeNeeded;

			if (timeValue >= val)
			{
				return jointsFrequencyConditions[i].stateValue;
			}
		}

		// Also returned when the conditions array is empty.
		return JointsFrequencyState.poorConnection;
	}

	int GetGroundedLimbsCount()
	{
		int cnt = 0;

		foreach (var i in torqueControllPhysicsLimbs)
		{
			// Null and lost limbs never count as grounded.
			if (i.limb != null && !i.isLimbLose && i.isGrounded)
				cnt++;
		}

		return cnt;
	}

	public bool GroundStuntsAllowed()
	{
		// With horizontal speed 0.3, 2.5 s since the last ground touch and one grounded limb,
		// stunts are allowed.
		if (Mathf.Abs(Shared.getMasterBody.rigidbody.velocity.x) < 0.5f &&
			Time.time - lastGroundTouchTime >= 2 &&
			GetGroundedLimbsCount() <= 1)
			return true;

		return false;
	}

	public void ApplyTorque(float airTorque, float groundTorque)
	{
	}

	public void VisuallyActivateLimbs(bool activate)
	{
	}

	public void ActivateLimbs(bool activate)
	{
	}

	public void InitializePhysics(bool buff)
	{
	}

	public void Initialize(StickmanPhysicsAnimation controller)
	{
		ActivateLimbs(true);
	}

	public void ApplyJumpForce(Vector2 jumpDirection, float jumpForce)
	{
		// This replaces the velocity rather than adding to it. Direction (0,1) with force 5 gives
		// every intact limb a velocity of (0,5,0).
		CloneLimbsToAnimationLimbs(crb => crb.velocity = (jumpDirection * jumpForce));
	}

	public void CloneLimbsToAnimationLimbs([System.Runtime.InteropServices.OptionalAttribute] RigidbodyFunc rbFunc)
	{
		// A null rbFunc falls back to defaultCloneRbFunc. When both are null, nothing happens.
		if (ReferenceEquals(rbFunc, null))
		{
			if (!ReferenceEquals(defaultCloneRbFunc, null))
				CloneLimbsToAnimationLimbs(defaultCloneRbFunc);

			return;
		}

		foreach (var i in physicsLimbs)
		{
			if (i.limb != null && !i.isLimbLose)
			{
				rbFunc(i.limb);
			}
		}
	}

	public void CloneAnimationLimbsToPhysicsLimbs(StickmanAnimationController animationController)
	{
		// pid advances only on a match, so physicsLimbs must follow the order of the solid
		// animation limbs. After a mismatch, the next solid limb is checked against the same
		// physics limb. More solid limbs than physics limbs overruns the array.
		int pid = 0;
		for (int i = 0; i < animationController.limbs.Count; i++)
		{
			var limb = animationController.limbs[i];
			var bky = animationController.GetLimbByAlias(limb.order);

			if (bky.isSolidPhysicsLimb && limb.limb != null)
			{
				var physLimb = physicsLimbs[pid];

				// The transform is reset to local identity before the comparison, whether or not
				// it then matches.
				physLimb.limb.transform.localPosition = Vector3.zero;
				physLimb.limb.transform.localRotation = Quaternion.Euler(0, 0, 0);
				physLimb.limb.transform.localScale = Vector3.one;

				if (physLimb.limb.transform != limb.limb.lastRenderingAnimationTransform)
				{
					Debug.LogError("1: CloneAnimationLimbsToPhysicsLimbs: Something wrong with cloning!");
				}
				else
					pid++;
			}
		}
	}

	public void ApplyRbFuncToAllLimbs(RigidbodyFunc func)
	{
		foreach (var i in physicsLimbs)
		{
			if (i.limb != null && !i.isLimbLose)
			{
				func(i.limb);
			}
		}
	}

	public void MatchJointsInfo()
	{
		// Add throws on a repeated key, so each physics limb may appear only once in physicsLimbs.
		var dic = new Dictionary<StickmanPhysicsLimb, Transform>();
		foreach (var i in physicsLimbs)
		{
			var korcol = animationPhysicsController.GetLimbByAlias(i.order);

			// Limbs with no matching alias are skipped and left unchanged.
			if (korcol != null)
				dic.Add(i, korcol.limb);
		}

		foreach (var i in dic)
		{
			var limb = i.Key;
			var ko = dic[i.Key].GetComponentInParent<StickmanMeshTransform>().connectedBone;
			var bky = StickmanAnimationController.GetLimbByAlias(limb.order, ko.GetComponent<StickmanSkeletonLimb>().GetParentCachedBone<StickmanSkeletonLimb>());
			var ps = new JointSpring();

			// The skeleton spring is scaled per limb, for example 200 × 0.5 = 100.
			ps.spring = bky.limb.spring.spring * limb.jointSpringMultiplier;
			ps.damper = bky.limb.spring.damper * limb.jointDamperMultiplier;

			limb.limb.SetSpring(ps);

			HingeJointLimits lims = bky.limb.limits;

			limb.limb.SetLimits(lims);

			var joint = limb.limb.GetComponent<HingeJoint>();
			if (joint != null)
			{
				var jointLimits = joint.limits;
				jointLimits.min = lims.max;
				jointLimits.max = lims.min;
				joint.limits = jointLimits;
			}
		}
	}

	public void MatchJointsWithAnimation()
	{
		var dic = new Dictionary<StickmanPhysicsLimb, Transform>();
		foreach (var i in physicsLimbs)
		{
			var korcol = animationPhysicsController.GetLimbByAlias(i.order);

			if (korcol != null)
				dic.Add(i, korcol.limb);
		}

		foreach (var i in dic)
		{
			var limb = i.Key;
			var ko = dic[i.Key].GetComponentInParent<StickmanMeshTransform>().connectedBone;
			var bky = StickmanAnimationController.GetLimbByAlias(limb.order, ko.GetComponent<StickmanSkeletonLimb>().GetParentCachedBone<StickmanSkeletonLimb>());

			var alm = bky.limb.spring;
			var blm = limb.limb.GetComponent<HingeJoint>().spring;

			// This compares floats exactly and only logs; the joints themselves are not changed.
			if (alm.spring != blm.spring || alm.damper != blm.damper)
			{
				Debug.LogError("Joints are not matching with animation!");
			}

			var alim = bky.limb.limits;
			var blim = limb.limb.GetComponent<HingeJoint>().limits;

			if (alim.min != blim.min || alim.max != blim.max)
			{
				Debug.LogError("Joints are not matching with animation!");
			}
		}
	}

	///CHARACTER ANIMATION PART ENDS
}
