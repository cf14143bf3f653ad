/*
 * Drives a ragdoll stickman built from hinge-jointed limb rigidbodies. It sets velocities, torques
 * and spins on the intact limbs, grabs nearby bodies with temporary hinge joints, and passes limb
 * damage on to subscribers. It also sets joint springs from shared per-state constants. Most limb
 * operations walk physicsLimbs and skip limbs with no rigidbody or flagged as lost, so a limb cut
 * off by SplitOut stops receiving forces. FixedUpdate refreshes isGrounded each physics step, and
 * ApplyTorque reads that flag. Initialize must supply the animation controller before
 * ApplyJointsFrequency, MatchJointsInfo or ActivateStunt, which dereference it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StickmanPhysicsController : MonoBehaviour, IStickmanSkeletonHolder
{
	/// <summary>
	/// Callback types for the helpers below; RigidbodyFunc is what ApplyRbFuncToAllLimbs and
	/// CloneLimbsToAnimationLimbs run on each intact limb's rigidbody.
	/// </summary>
	public delegate void ComponentFunc<T>(T component) where T : Component;
	public delegate void TransformFunc(Transform t);
	public delegate void RigidbodyFunc(Rigidbody rb);

	///CHARACTER PHYSICS PART STARTS

	[HideInInspector]
	public StickmanPhysicsAnimation animationPhysicsController;

	/// <summary>
	/// Every limb of the body. CloneAnimationLimbsToPhysicsLimbs needs this order to follow the
	/// solid animation limbs, and GetSkeletonLimbs hands out this same array.
	/// </summary>
	public StickmanPhysicsLimb[] physicsLimbs;
	/// <summary>
	/// Subset turned by ApplyTorque and counted for grounding; an entry counts as grounded only if
	/// it has a rigidbody, is not lost and reports isGrounded.
	/// </summary>
	public StickmanPhysicsLimb[] torqueControllPhysicsLimbs;

	public LayerMask groundedLayerMask;

	/// <summary>
	/// The body's centre sphere (the head); the animated skeleton's sphere is pinned to it.
	/// </summary>
	public Transform comSphere;

	[HideInInspector]
	public Collider headSphereCollider;

	public ColliderSettings colliderSettings = new ColliderSettings();

	/// <summary>
	/// Returns a fresh copy, so adding to or removing from the list leaves physicsLimbs unchanged.
	/// </summary>
	public List<StickmanPhysicsLimb> limbs
	{
		get
		{
			return new List<StickmanPhysicsLimb>(physicsLimbs);
		}
	}

	/// <summary>
	/// Builds a new list on each call by looking up the Collider on every limb in physicsLimbs
	/// order.
	/// </summary>
	public List<Collider> limbColliders
	{
		get
		{
			return new List<Collider>(Array.ConvertAll(physicsLimbs, limb => limb.GetComponent<Collider>()));
		}
	}

	/// <summary>
	/// The direction the centre sphere moves in (zero while it stands still).
	/// </summary>
	public Vector2 velocityDirection
	{
		get
		{
			// The 3D velocity is normalized first and only then cut down to X and Y, so any Z
			// motion makes the result shorter than unit length.
			return comSphere.GetComponent<Rigidbody>().velocity.normalized;
		}
	}

	[System.Serializable]
	public class ColliderSettings
	{
		/// <summary>
		/// The collider type of the centre sphere.
		/// </summary>
		public Type colliderComponent = typeof(SphereCollider);
	}

	/// <summary>
	/// State of one grabbing limb: limb receives the HingeJoint, grabPoint is the centre of the
	/// overlap test, and connectionHJ is the joint created on grab.
	/// </summary>
	[System.Serializable]
	public class GrabLimb
	{
		public Rigidbody limb;
		public Transform grabPoint;
		public HingeJoint connectionHJ;
		/// <summary>
		/// Stays at -1 until the first grab, when StepGrab sets it to Time.time.
		/// </summary>
		public float lastGrabTime = -1;
		public Transform lastGrabObject;
		public GrabLimbState state = GrabLimbState.none;
	}

	public enum GrabLimbState
	{
		none,
		grab
	}

	/// <summary>
	/// One row of the table GetJointsFrequencyStateByCondition scans in order; the first row whose
	/// threshold the time reaches gives the state.
	/// </summary>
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
	/// <summary>
	/// Seconds between the StepGrab passes that FixedUpdate makes while useAutoGrab is on.
	/// </summary>
	public float autoGrabUpdateRate = 0.3f;
	public float onGrabLostDelay = 0.1f;

	public GrabLimb[] grabLimbs;

	/// <summary>
	/// Time.time of the last auto grab pass. Because it starts at 0, the first pass runs once
	/// Time.time reaches autoGrabUpdateRate.
	/// </summary>
	float lastAutoGrabUpdate = 0;
	bool lastCanGrabState = true;

	public bool isGrabbing
	{
		get
		{
			// Only the first entry of grabLimbs is consulted, so Ungrab acts only while that limb
			// holds something.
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

	/// <summary>
	/// Forwards a limb's damage to the assigned handler, or does nothing when none is assigned.
	/// Assigning with = replaces earlier handlers, while += chains them.
	/// </summary>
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

	/// <summary>
	/// For each free grab limb, takes the first collider with a rigidbody on grabMask within
	/// grabRadius of its grabPoint. It joins the limb to that body with a new HingeJoint, records
	/// the grab and notifies every IGrabListener on the hit object or its parents. Limbs already
	/// grabbing are skipped, so this never gives a limb a second joint.
	/// </summary>
	public void StepGrab()
	{
		foreach (var grabLimb in grabLimbs)
		{
			if (grabLimb.state == GrabLimbState.grab)
				continue;
			foreach (var hit in Physics.OverlapSphere(grabLimb.grabPoint.position, grabRadius, grabMask))
			{
				// A collider without a rigidbody offers no body for the joint to connect to, so it
				// is passed over.
				if (hit.attachedRigidbody == null)
					continue;
				grabLimb.connectionHJ = grabLimb.limb.gameObject.AddComponent<HingeJoint>();
				grabLimb.connectionHJ.connectedBody = hit.attachedRigidbody;
				grabLimb.connectionHJ.breakForce = grabBreakForce;
				grabLimb.connectionHJ.breakTorque = grabBreakTorque;
				grabLimb.state = GrabLimbState.grab;
				grabLimb.lastGrabTime = Time.time;
				grabLimb.lastGrabObject = hit.transform;
				foreach (var listener in hit.GetComponentsInParent<IGrabListener>())
					listener.OnGrab(grabLimb, hit.attachedRigidbody);
				// Only the first suitable collider is grabbed per limb.
				break;
			}
		}
	}
	
	/// <summary>
	/// For each holding limb, calls the listeners while its state still reads grab. It then resets
	/// every limb to none and destroys its joint.
	/// </summary>
	public void Ungrab(bool backend = false)
	{
		if (!isGrabbing)
			return;

		foreach (var grabLimb in grabLimbs)
		{
			if (grabLimb.state == GrabLimbState.grab)
				foreach (var listener in grabLimb.lastGrabObject.GetComponentsInParent<IGrabListener>())
					listener.OnUngrab(grabLimb);
			grabLimb.state = GrabLimbState.none;
			Destroy(grabLimb.connectionHJ);
		}
	}

	/// <summary>
	/// Grounding is refreshed before the auto grab runs. The grab is timed by Time.time, so with
	/// autoGrabUpdateRate 0.3 a pass runs at most about every 0.3 s.
	/// </summary>
	private void FixedUpdate()
	{
		isGrounded = GetGroundedLimbsCount() > 0;
		if (useAutoGrab && Time.time - lastAutoGrabUpdate >= autoGrabUpdateRate)
		{
			lastAutoGrabUpdate = Time.time;
			StepGrab();
		}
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
	/// <summary>
	/// These four values are filled only by ApplyJointsFrequency, and only while useBuoyancyPhysics
	/// is on.
	/// </summary>
	float buoyancyFactor;
	float buoyancyDamper;
	float buoyancySinking;
	Vector3 buoyancyCenterOfMass;
	
	/// <summary>
	/// Fallback for CloneLimbsToAnimationLimbs when it is called without a callback; while this is
	/// null, such a call does nothing.
	/// </summary>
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

	/// <summary>
	/// GetComponentsInChildren without its includeInactive flag leaves out components on inactive
	/// children.
	/// </summary>
	public void UseComponentFunc<T>(ComponentFunc<T> componentFunc) where T : Component
	{
		foreach (var component in GetComponentsInChildren<T>())
		{
			if (!Equals(component, null))
				componentFunc(component);
		}
	}

	/// <summary>
	/// Returns the array itself rather than a copy, so element changes made by the caller reach
	/// physicsLimbs.
	/// </summary>
	public StickmanSkeletonLimb[] GetSkeletonLimbs()
	{
		return physicsLimbs;
	}

	/// <summary>
	/// Hides or shows renderers through forceRenderingOff rather than disabling them, including
	/// renderers on inactive children; renderers with no sprite are left as they are.
	/// </summary>
	public void ShowAllGraphics(bool show)
	{
		foreach (var spriteRenderer in GetComponentsInChildren<SpriteRenderer>(true))
		{
			if (spriteRenderer.sprite != null)
			{
				spriteRenderer.forceRenderingOff = !show;
			}
		}
	}

	/// <summary>
	/// Restores each renderer's visibility from the map, where true means shown.
	/// </summary>
	void ShowAllGraphics(Dictionary<SpriteRenderer, bool> cache)
	{
		foreach (var entry in cache)
		{
			entry.Key.forceRenderingOff = !entry.Value;
		}
	}

	/// <summary>
	/// Stops every intact limb's spin, so the pose holds.
	/// </summary>
	public void StabilizePose()
	{
		ApplyRbFuncToAllLimbs(rb => rb.angularVelocity = Vector3.zero);
	}

	public void StabilizeStickman()
	{
		StabilizePose();
	}

	/// <summary>
	/// Gives every limb a spring and damper equal to the state defaults times
	/// defaultJointsSpringMult. Limbs listed in StickmanPhysicsAnimation.PhysicsLimbs are also
	/// multiplied by defaultPhysicalLimbsJointsSpringMult. For example, spring 100 with multipliers
	/// 0.5 and 2 gives 50 for an ordinary limb and 100 for a listed one. It then sets the eye
	/// joints and, when enabled, the buoyancy values.
	/// </summary>
	public void ApplyJointsFrequency()
	{
		var state = jointsFrequencyState;

		float spring = 0, damper = 0;

		spring = Shared.jointsFrequencyConstants[state].defaultJointsSpring.spring;
		damper = Shared.jointsFrequencyConstants[state].defaultJointsSpring.damper;

		foreach (var limb in physicsLimbs)
		{
			var limbSpring = spring * Shared.jointsFrequencyConstants[state].defaultJointsSpringMult;
			var limbDamper = damper * Shared.jointsFrequencyConstants[state].defaultJointsSpringMult;

			if (StickmanPhysicsAnimation.PhysicsLimbs.Contains(limb))
			{
				limbSpring *= Shared.jointsFrequencyConstants[state].defaultPhysicalLimbsJointsSpringMult;
				limbDamper *= Shared.jointsFrequencyConstants[state].defaultPhysicalLimbsJointsSpringMult;
			}

			var driveSpring = new JointDriveSpring();

			driveSpring.spring = limbSpring;
			driveSpring.damper = limbDamper;
			driveSpring.targetAngleOffset = Shared.jointsFrequencyConstants[state].defaultTargetAngleOffset;
			driveSpring.baseAngle = Shared.jointsFrequencyConstants[state].defaultBaseAngle;

			limb.SetSpring(driveSpring);
		}

		// The torso-eye joint takes the state's eye spring unchanged, while the eye joint below
		// gets its spring and damper scaled by eyesJointsSpringMult.
		var eyesSpring = Shared.jointsFrequencyConstants[state].eyesTargetSpring;

		animationPhysicsController.eyeLimbs.torsoEyesJoint.spring.spring = eyesSpring.spring;
		animationPhysicsController.eyeLimbs.torsoEyesJoint.spring.damper = eyesSpring.damper;
		animationPhysicsController.eyeLimbs.torsoEyesJoint.spring.targetAngleOffset = eyesSpring.targetAngleOffset;
		animationPhysicsController.eyeLimbs.torsoEyesJoint.spring.baseAngle = eyesSpring.baseAngle;
		animationPhysicsController.eyeLimbs.torsoEyesJoint.spring.inertiaAngle = eyesSpring.inertiaAngle;

		animationPhysicsController.eyeLimbs.eyeJoint.useSpring = true;
		animationPhysicsController.eyeLimbs.eyeJoint.spring = eyesSpring.spring * Shared.jointsFrequencyConstants[state].eyesJointsSpringMult;
		animationPhysicsController.eyeLimbs.eyeJoint.damper = eyesSpring.damper * Shared.jointsFrequencyConstants[state].eyesJointsSpringMult;

		if (useBuoyancyPhysics)
		{
			buoyancyFactor = Shared.jointsFrequencyConstants[state].buoyancyFactor;
			buoyancyDamper = Shared.jointsFrequencyConstants[state].buoyancyDamper;
			buoyancySinking = Shared.jointsFrequencyConstants[state].buoyancySinking;
			buoyancyCenterOfMass = Shared.jointsFrequencyConstants[state].buoyancyCenterOfMass;
		}
	}
	
	/// <summary>
	/// Runs only while a SetupUIController instance exists. It tests the groundedTime stored for
	/// the current state against the ground thresholds to pick the next state.
	/// </summary>
	public void UpdateJointsFreqency()
	{
		if (SetupUIController.instance != null)
		{
			jointsFrequencyState = GetJointsFrequencyStateByCondition(Shared.jointsFrequencyConstants[jointsFrequencyState].groundedTime, "ground");
		}
	}
	
	/// <summary>
	/// Returns the first row whose threshold timeValue reaches, so the table should run from the
	/// highest threshold down for the longest qualifying state to win. With ground thresholds 3
	/// then 1, a time of 2 skips the first row and returns the second. Any checkType other than
	/// "air" uses ground thresholds, and no match or an empty table gives poorConnection.
	/// </summary>
	private JointsFrequencyState GetJointsFrequencyStateByCondition(float timeValue, string checkType)
	{
		for (int i = 0; i < jointsFrequencyConditions.Length; i++)
		{
			var threshold = checkType == "air" ? jointsFrequencyConditions[i].minAirTimeNeeded : jointsFrequencyConditions[i].minGroundTimeNeeded;

			if (timeValue >= threshold)
			{
				return jointsFrequencyConditions[i].stateValue;
			}
		}

		return JointsFrequencyState.poorConnection;
	}

	int GetGroundedLimbsCount()
	{
		int count = 0;

		foreach (var physicsLimb in torqueControllPhysicsLimbs)
		{
			if (physicsLimb.limb != null && !physicsLimb.isLimbLose && physicsLimb.isGrounded)
				count++;
		}

		return count;
	}

	/// <summary>
	/// Requires three things: horizontal master-body speed under 0.5, at least 2 seconds since
	/// lastGroundTouchTime, and at most one grounded torque limb. For example, x speed 0.3 after
	/// 2.5 s with one grounded limb allows stunts, but a second grounded limb blocks them.
	/// </summary>
	public bool GroundStuntsAllowed()
	{
		if (Mathf.Abs(Shared.getMasterBody.rigidbody.velocity.x) < 0.5f &&
			Time.time - lastGroundTouchTime >= 2 &&
			GetGroundedLimbsCount() <= 1)
			return true;

		return false;
	}

	/// <summary>
	/// Turns the torque limbs about Z: with groundTorque while grounded, else with airTorque. A
	/// positive torque turns counter-clockwise.
	/// </summary>
	public void ApplyTorque(float airTorque, float groundTorque)
	{
		// Uses the isGrounded value FixedUpdate last computed, so a call between physics steps
		// sees the previous step's grounding.
		float torque = isGrounded ? groundTorque : airTorque;

		foreach (var physicsLimb in torqueControllPhysicsLimbs)
		{
			if (!physicsLimb.isLimbLose)
				physicsLimb.rb.AddTorque(Vector3.forward * torque);
		}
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
		animationPhysicsController = controller;
		ActivateLimbs(true);
	}

	/// <summary>
	/// Sets every intact limb running at runForce along the run direction, or the way the character
	/// faces when the direction is zero.
	/// </summary>
	public void StartRun(RunStartEventParams runStartEventParams)
	{
		Vector2 direction = runStartEventParams.runDirection;
		if (direction == Vector2.zero)
			direction = physicsCharacterOrientation == PhysicsCharacterOrientation.right ? Vector2.right : Vector2.left;

		// Velocity is set outright, so current motion, vertical included, is replaced. The
		// direction is not normalized, so runDirection (2, 0) with runForce 4 gives (8, 0).
		ApplyRbFuncToAllLimbs(rb => rb.velocity = direction * runStartEventParams.runForce);
	}

	/// <summary>
	/// A jump while running; a buffed one also flips at once.
	/// </summary>
	public void RunJump(Vector2 jumpDirection, float jumpForce, bool buff)
	{
		// The jump velocity is set synchronously before the coroutine starts, so the flip reads
		// the centre sphere's velocity only after the jump.
		ApplyJumpForce(jumpDirection, jumpForce);

		if (buff)
			StartCoroutine(FlipWithMomentum(0f, buff));
	}

	public void JumpFromPosition(Vector2 jumpDirection, float jumpForce)
	{
		ApplyJumpForce(jumpDirection, jumpForce);
	}

	/// <summary>
	/// After the delay, spins every intact limb from the centre sphere's horizontal momentum: moving
	/// right at 3 turns it clockwise at 3 (6 when buffed).
	/// </summary>
	public IEnumerator FlipWithMomentum(float delay, bool buff)
	{
		yield return new WaitForSeconds(delay);

		// Only X velocity counts, so a straight vertical jump produces no spin.
		float spin = -comSphere.GetComponent<Rigidbody>().velocity.x * (buff ? 2f : 1f);
		ApplyRbFuncToAllLimbs(rb => rb.angularVelocity = new Vector3(0, 0, spin));
	}

	public void ActivateStunt(string stuntName)
	{
		animationPhysicsController.PlayStuntAnimation(stuntName);
	}

	/// <summary>
	/// Cuts the limbs of these colliders off the body (their joints go) and throws them along the
	/// direction at the given speed.
	/// </summary>
	public void SplitOut(IEnumerable<Collider> colliders, Vector2 direction, float force)
	{
		// Each collider must carry a StickmanPhysicsLimb, or the null result throws on the next
		// line. Setting isLimbLose is what drops the limb from later ApplyRbFuncToAllLimbs,
		// ApplyTorque and grounding passes.
		foreach (var limbCollider in colliders)
		{
			var limb = limbCollider.GetComponent<StickmanPhysicsLimb>();
			limb.isLimbLose = true;
			Destroy(limb.hj);
			// The direction is normalized, so (3, 4) at force 10 gives (6, 8).
			limb.rb.velocity = direction.normalized * force;
		}
	}

	/// <summary>
	/// Removes up to count of the cut-off limbs after time seconds.
	/// </summary>
	public void DisintigrateLimb(int count, float time)
	{
		// count is decremented after the test, so count 2 schedules two lost limbs for
		// destruction, and count 0 or less schedules none.
		foreach (var lostLimb in Array.FindAll(physicsLimbs, limb => limb != null && limb.isLimbLose))
		{
			if (count-- <= 0)
				break;

			Destroy(lostLimb.gameObject, time);
		}
	}

	/// <summary>
	/// Sets how the intact limbs' joints attach: whether joined bodies collide and how much each
	/// side's mass counts.
	/// </summary>
	public void EnableJointsAttachMode(bool enableCollision, float massScale, float connectedMassScale)
	{
		// Limbs without a hinge joint are skipped, including split-off ones whose joint SplitOut
		// destroyed.
		foreach (var physicsLimb in physicsLimbs)
		{
			if (physicsLimb.hj != null && !physicsLimb.isLimbLose)
			{
				physicsLimb.hj.enableCollision = enableCollision;
				physicsLimb.hj.massScale = massScale;
				physicsLimb.hj.connectedMassScale = connectedMassScale;
			}
		}
	}

	public void ApplyJumpForce(Vector2 jumpDirection, float jumpForce)
	{
		// Direction and force are multiplied without normalizing, so direction (0, 1) with force 5
		// sets each intact limb's velocity to (0, 5).
		CloneLimbsToAnimationLimbs(rb => rb.velocity = (jumpDirection * jumpForce));
	}

	/// <summary>
	/// An omitted or null callback falls back once to defaultCloneRbFunc. Otherwise the callback
	/// runs on each limb that has a rigidbody and is not lost.
	/// </summary>
	public void CloneLimbsToAnimationLimbs([System.Runtime.InteropServices.OptionalAttribute] RigidbodyFunc rbFunc)
	{
		if (ReferenceEquals(rbFunc, null))
		{
			if (!ReferenceEquals(defaultCloneRbFunc, null))
				CloneLimbsToAnimationLimbs(defaultCloneRbFunc);

			return;
		}

		foreach (var physicsLimb in physicsLimbs)
		{
			if (physicsLimb.limb != null && !physicsLimb.isLimbLose)
			{
				rbFunc(physicsLimb.limb);
			}
		}
	}

	public void CloneAnimationLimbsToPhysicsLimbs(StickmanAnimationController animationController)
	{
		// physicsIndex advances only on a match, so physicsLimbs must follow the order of the solid
		// animation limbs. After a mismatch, the next solid limb is checked against the same
		// physics limb. More solid limbs than physics limbs overruns the array.
		int physicsIndex = 0;
		for (int i = 0; i < animationController.limbs.Count; i++)
		{
			var limb = animationController.limbs[i];
			var aliasLimb = animationController.GetLimbByAlias(limb.order);

			if (aliasLimb.isSolidPhysicsLimb && limb.limb != null)
			{
				var physLimb = physicsLimbs[physicsIndex];

				// The matched physics limb is reset to its parent's origin, unrotated and at unit
				// scale.
				physLimb.limb.transform.localPosition = Vector3.zero;
				physLimb.limb.transform.localRotation = Quaternion.Euler(0, 0, 0);
				physLimb.limb.transform.localScale = Vector3.one;

				// The reset above has already been applied even when the names differ; a mismatch
				// only logs an error and keeps physicsIndex where it is.
				if (physLimb.GetLimbName() != limb.GetLimbName())
				{
					Debug.LogError("1: CloneAnimationLimbsToPhysicsLimbs: Something wrong with cloning!");
				}
				else
					physicsIndex++;
			}
		}
	}

	/// <summary>
	/// Shared filter behind StabilizePose, StartRun and FlipWithMomentum: limbs without a rigidbody
	/// or already lost are skipped.
	/// </summary>
	public void ApplyRbFuncToAllLimbs(RigidbodyFunc func)
	{
		foreach (var physicsLimb in physicsLimbs)
		{
			if (physicsLimb.limb != null && !physicsLimb.isLimbLose)
			{
				func(physicsLimb.limb);
			}
		}
	}

	/// <summary>
	/// Pairs each physics limb with the animation limb of the same order. It then finds the bone
	/// limb under the skeleton parent of the mesh's connected bone and copies that bone's spring,
	/// damper and limits onto the physics limb, scaling the spring and damper by the limb's
	/// multipliers. For example, bone spring 200 with jointSpringMultiplier 0.5 gives 100.
	/// Dictionary.Add throws if physicsLimbs holds the same limb twice.
	/// </summary>
	public void MatchJointsInfo()
	{
		var animationLimbs = new Dictionary<StickmanPhysicsLimb, Transform>();
		foreach (var physicsLimb in physicsLimbs)
		{
			var animationLimb = animationPhysicsController.GetLimbByAlias(physicsLimb.order);

			if (animationLimb != null)
				animationLimbs.Add(physicsLimb, animationLimb.limb);
		}

		foreach (var pair in animationLimbs)
		{
			var limb = pair.Key;
			var connectedBone = animationLimbs[pair.Key].GetComponentInParent<StickmanMeshTransform>().connectedBone;
			var boneLimb = StickmanAnimationController.GetLimbByAlias(limb.order, connectedBone.GetComponent<StickmanSkeletonLimb>().GetParentCachedBone<StickmanSkeletonLimb>());
			var spring = new JointSpring();

			spring.spring = boneLimb.spring * limb.jointSpringMultiplier;
			spring.damper = boneLimb.damper * limb.jointDamperMultiplier;

			limb.SetSpring(spring);

			JointLimitsStruct limits = boneLimb.limits;

			limb.SetLimits(limits);

			// The min and max are also written onto the limb's HingeJoint when it has one.
			// HingeJoint.limits is a struct property, so it is copied, edited and assigned back.
			var joint = limb.limb.GetComponent<HingeJoint>();
			if (joint != null)
			{
				var jointLimits = joint.limits;
				jointLimits.min = limits.min;
				jointLimits.max = limits.max;
				joint.limits = jointLimits;
			}
		}
	}

	/// <summary>
	/// Builds the same pairing as MatchJointsInfo but changes nothing. It logs an error when a
	/// hinge's spring, damper or limits differ from the bone's values, compared exactly as floats.
	/// </summary>
	public void MatchJointsWithAnimation()
	{
		var animationLimbs = new Dictionary<StickmanPhysicsLimb, Transform>();
		foreach (var physicsLimb in physicsLimbs)
		{
			var animationLimb = animationPhysicsController.GetLimbByAlias(physicsLimb.order);

			if (animationLimb != null)
				animationLimbs.Add(physicsLimb, animationLimb.limb);
		}

		foreach (var pair in animationLimbs)
		{
			var limb = pair.Key;
			var connectedBone = animationLimbs[pair.Key].GetComponentInParent<StickmanMeshTransform>().connectedBone;
			var boneLimb = StickmanAnimationController.GetLimbByAlias(limb.order, connectedBone.GetComponent<StickmanSkeletonLimb>().GetParentCachedBone<StickmanSkeletonLimb>());

			var jointSpring = limb.limb.GetComponent<HingeJoint>().spring;

			if (boneLimb.spring != jointSpring.spring || boneLimb.damper != jointSpring.damper)
			{
				Debug.LogError("Joints are not matching with animation!");
			}

			var boneLimits = boneLimb.limits;
			var jointLimits = limb.limb.GetComponent<HingeJoint>().limits;

			if (boneLimits.min != jointLimits.min || boneLimits.max != jointLimits.max)
			{
				Debug.LogError("Joints are not matching with animation!");
			}
		}
	}

	///CHARACTER ANIMATION PART ENDS
}
