/*
 * Drives a stickman's physics body from an animated skeleton. Initialize pairs each physics limb
 * with the animated limb of the same name and gives the left and right forearms to weapon IK.
 * While usePhysicsAnimation is on, each frame steps the animation controller, keeps its
 * centre-of-mass sphere on the physics one and can stabilize the body. Run and jump calls switch
 * to physics animation and then forward to the physics controller; jumps schedule JumpCallback
 * half a second later for a possible flip. Initialize must run before the pair lookups, which read
 * the dictionaries it builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class StickmanPhysicsAnimation : MonoBehaviour
{
	private void Update()
	{
		if (this.usePhysicsAnimation)
		{
			this.StepAnimation();
			if (this.usePoseStabilization)
			{
				this.physicsController.StabilizeStickman();
			}
		}
	}
	private void LateUpdate()
	{
		if (this.usePhysicsAnimation)
		{
			// LateUpdate runs after every Update, so the sphere copy is repeated after the frame's
			// movement, unless playerBuffPhysic is set.
			if (!this.playerBuffPhysic)
			{
				this.animationController.comSphere.transform.position = this.physicsController.comSphere.transform.position;
			}
		}
	}
	public void Initialize()
	{
		// Every call appends to the static PhysicsLimbs list, which all stickmen share. Nothing in
		// this class removes entries, so a second Initialize adds the same limbs again.
		this.connectedSpecializedLimbs = StickmanSkeletonUtils.GetConnectedSpecializedLimbs(this.animationController, this.physicsController);
		StickmanPhysicsAnimation.PhysicsLimbs.AddRange(this.connectedSpecializedLimbs.Values);
		this.animationControllerStartPosition = this.animationController.transform.position;
		this.connectedLimbs = new Dictionary<StickmanSkeletonLimb, StickmanSkeletonLimb>();
		foreach (StickmanSkeletonLimb limb in this.physicsController.limbs)
		{
			// Names match case-insensitively. A physics limb with no animated namesake is paired
			// with null, and Add throws if the same limb appears twice.
			StickmanSkeletonLimb animatedLimb = this.animationController.limbs.Find((StickmanSkeletonLimb x) => x.ToString().ToLower() == limb.ToString().ToLower());
			limb.animatedLimb = animatedLimb;
			this.connectedLimbs.Add(limb, animatedLimb);
		}
		foreach (StickmanSkeletonLimb limb in this.physicsController.limbs)
		{
			base.StartCoroutine(limb.Initialize());
		}
		// Left forearm: "forearm" has no "l", so the "l" must come from elsewhere in the name, as
		// in "L_Forearm". If either forearm is missing, Find gives null and the dictionary lookups
		// below throw.
		StickmanSkeletonLimb stickmanSkeletonLimbExtended = (from s in this.physicsController.limbs
		where s.physicsLimb.ToLower().Contains("l")
		select s).ToList<StickmanSkeletonLimb>().Find((StickmanSkeletonLimb s) => s.physicsLimb.ToLower().Contains("forearm"));
		StickmanSkeletonLimb extendedAnimatedLimb = this.connectedLimbs[stickmanSkeletonLimbExtended];
		StickmanAnimationLimb extendedHandLimb = this.connectedSpecializedLimbs.Keys.ToList<StickmanAnimationLimb>().Find((StickmanAnimationLimb s) => s.physicsLimb.ToLower().Contains("l") && s.physicsLimb.ToLower().Contains("forearm"));
		this.stickmanWeaponIK.extendedHand = extendedHandLimb;
		this.stickmanWeaponIK.extendedHandPhysicsLimb = this.connectedSpecializedLimbs[extendedHandLimb];
		// Picks the right forearm: the name must contain "forearm" and an "r" outside that word
		// (every "forearm" has one of its own).
		StickmanSkeletonLimb stickmanSkeletonLimbPocket = (from s in this.physicsController.limbs
		where s.physicsLimb.ToLower().Replace("forearm", "").Contains("r")
		select s).ToList<StickmanSkeletonLimb>().Find((StickmanSkeletonLimb s) => s.physicsLimb.ToLower().Contains("forearm"));
		StickmanSkeletonLimb pocketAnimatedLimb = this.connectedLimbs[stickmanSkeletonLimbPocket];
		StickmanAnimationLimb twistHandLimb = this.connectedSpecializedLimbs.Keys.ToList<StickmanAnimationLimb>().Find((StickmanAnimationLimb s) => s.physicsLimb.ToLower().Replace("forearm", "").Contains("r") && s.physicsLimb.ToLower().Contains("forearm"));
		this.stickmanWeaponIK.twistHand = twistHandLimb;
		this.stickmanWeaponIK.twistHandPhysicsLimb = this.connectedSpecializedLimbs[twistHandLimb];
	}
	public void LevelReset()
	{
		// Restores the position saved by Initialize; before Initialize it is the zero vector.
		this.animationController.transform.position = this.animationControllerStartPosition;
	}
	public void ActivateStunt(string stuntName)
	{
		this.physicsController.ActivateStunt(stuntName);
	}
	public void StartRun(RunStartEventParams runStartEventParams)
	{
		this.physicsController.StartRun(runStartEventParams);
		this.PlayPhysicsAnimation();
	}
	public void RunJump(JumpEventParams runJumpParams)
	{
		this.PlayPhysicsAnimation();
		this.physicsController.RunJump(runJumpParams.jumpDirection, runJumpParams.jumpForce, runJumpParams.buff);
		// JumpCallback is invoked by name, so renaming it stops the delayed flip. The flip happens
		// only when the animation controller has randomStunt set.
		base.Invoke("JumpCallback", 0.5f);
	}
	public void JumpFromPosition(Vector2 jumpDirection, float jumpForce)
	{
		this.PlayPhysicsAnimation();
		this.physicsController.JumpFromPosition(jumpDirection, jumpForce);
		base.Invoke("JumpCallback", 0.5f);
	}
	public void JumpCallback()
	{
		if (this.animationController.randomStunt)
		{
			base.StartCoroutine(this.physicsController.FlipWithMomentum(0f, false));
		}
	}
	public void CloneToAnimationLimbsAfterJump(JumpEventParams jumpParams, bool buff)
	{
		Vector2 flipDirection = new Vector2(0f, 0f);
		if (this.physicsController.velocityDirection.x > 0.5f)
		{
			flipDirection = new Vector2(-1f, 1f);
		}
		else if (this.physicsController.velocityDirection.x < -0.5f)
		{
			flipDirection = new Vector2(1f, 1f);
		}
		else
		{
			string[] directions = new string[] { "left", "down", "right" };
			int index = UnityEngine.Random.Range(0, directions.Length);
			string direction = directions[index];
			if (direction == "left")
			{
				flipDirection = new Vector2(1f, 1f);
			}
			else if (direction == "down")
			{
				flipDirection = ((UnityEngine.Random.value <= 0.5f) ? new Vector2(-1f, 1f) : new Vector2(1f, 1f));
			}
			else if (direction == "right")
			{
				flipDirection = new Vector2(-1f, 1f);
			}
		}
		// Only jumpForce decides the flip. At 1500 or more it flips at once; from 1000 up to 1500
		// it flips after 0.05 unscaled seconds; weaker jumps never flip. A jump of 1200 takes the
		// delayed branch.
		if (jumpParams.jumpForce >= 1500f)
		{
			base.StartCoroutine(this.physicsController.FlipWithMomentum(0f, buff));
			return;
		}
		if (jumpParams.jumpForce >= 1000f)
		{
			DOVirtual.DelayedCall(0.05f, delegate()
			{
				base.StartCoroutine(this.physicsController.FlipWithMomentum(0f, buff));
			}, true);
			return;
		}
	}
	public void PlayStuntAnimation(string stuntName)
	{
		this.animationController.PlayAnimationOnce(stuntName);
	}
	public void PlayNonPhysicsAnimation(string animationName, float crossFadeValue = 0.5f)
	{
		// Order matters: the call sets useDynamicJointsFrequency to true, and the next line turns
		// it back off.
		this.PlayJointsFrequencyAnimation(animationName, crossFadeValue);
		this.useDynamicJointsFrequency = false;
	}
	public void PlayJointsFrequencyAnimation(string animationName, float crossFadeValue = 0.5f)
	{
		this.animationController.PlayAnimationOnce(animationName);
		this.useDynamicJointsFrequency = true;
	}
	public void PlayJointsFrequencyAnimation(JointsFrequencyState jointFrequencyState, float crossFadeValue = 0.5f)
	{
		// The enum member's name is used as the animation name, so members must match animation
		// names; only this overload passes crossFadeValue on.
		this.animationController.SetCurrentAnimation(jointFrequencyState.ToString(), crossFadeValue);
		this.useDynamicJointsFrequency = true;
	}
	public void PlayPhysicsAnimation()
	{
		// This flag is what Update and LateUpdate check, so run and jump calls start the per-frame
		// stepping here.
		this.usePhysicsAnimation = true;
		using (List<StickmanPhysicsLimb>.Enumerator enumerator = this.physicsController.limbs.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				enumerator.Current.EnableMotor(false, 1f);
			}
		}
	}
	private void StepAnimation()
	{
		this.animationController.Step(1f);
		// Pins the animated skeleton's sphere to the physics sphere right after the step, so the
		// animation stays centred on the body.
		this.animationController.comSphere.transform.position = this.physicsController.comSphere.transform.position;
	}
	public KeyValuePair<StickmanSkeletonLimb, StickmanSkeletonLimb> GetSkeletonLimbsPair(string name)
	{
		// First throws InvalidOperationException when no limb name matches; the comparison ignores
		// case.
		return this.connectedLimbs.First((KeyValuePair<StickmanSkeletonLimb, StickmanSkeletonLimb> p) => p.Key.ToString().ToLower() == name.ToLower());
	}
	public KeyValuePair<StickmanAnimationLimb, StickmanPhysicsLimb> GetLimbsPair(string name)
	{
		// Matches on the animated limb's physicsLimb name, ignoring case, and throws when none
		// matches.
		return this.connectedSpecializedLimbs.First((KeyValuePair<StickmanAnimationLimb, StickmanPhysicsLimb> p) => p.Key.physicsLimb.ToLower() == name.ToLower());
	}
	/// <summary>
	/// The animated limb with that place in StickmanSkeletonUtils.skeletonLimbs, or null.
	/// </summary>
	public StickmanAnimationLimb GetLimbByAlias(int order)
	{
		return this.animationController.GetLimbByAlias(order);
	}
	private void MatchJointAngle()
	{
		List<StickmanPhysicsLimb> arms = this.physicsController.limbs.FindAll((StickmanPhysicsLimb s) => s.GetLimbName().ToLower().Contains("arm"));
		float averageAngle = 0f;
		foreach (StickmanPhysicsLimb limb in arms)
		{
			float angle = limb.ConfigurableJoint.targetRotation.z * Mathf.Rad2Deg;
			averageAngle += angle;
		}
		averageAngle /= (float)arms.Count;
		foreach (StickmanPhysicsLimb limb in arms)
		{
			Quaternion targetRotation = new Quaternion(0f, 0f, Mathf.Sin(averageAngle * 0.5f * Mathf.Deg2Rad), Mathf.Cos(averageAngle * 0.5f * Mathf.Deg2Rad));
			UnityEngine.Debug.Log(averageAngle.ToString() + " " + limb.ConfigurableJoint.targetRotation.ToString());
			limb.ConfigurableJoint.targetRotation = targetRotation;
		}
	}
	public StickmanAnimationController animationController;
	public StickmanPhysicsController physicsController;
	public StickmanWeaponIK stickmanWeaponIK;
	/// <summary>
	/// Each physics limb mapped to the animated limb of the same name, built by Initialize.
	/// </summary>
	public Dictionary<StickmanSkeletonLimb, StickmanSkeletonLimb> connectedLimbs;
	public Dictionary<StickmanAnimationLimb, StickmanPhysicsLimb> connectedSpecializedLimbs;
	public bool usePhysicsAnimation;
	public bool useJointsInfoAnimation;
	public bool useDynamicJointsFrequency;
	/// <summary>
	/// When set, Update also stabilizes the body after each animation step.
	/// </summary>
	public bool usePoseStabilization;
	public bool useAutoGrab;
	public bool useWeaponIK;
	[HideInInspector]
	public Vector2 savedJumpDirection;
	[HideInInspector]
	public float savedJumpForce;
	/// <summary>
	/// Saved by Initialize and restored by LevelReset.
	/// </summary>
	private Vector3 animationControllerStartPosition;
	[HideInInspector]
	public bool playerBuffPhysic;
	/// <summary>
	/// Physics limbs that have an animated limb of the same name, gathered by Initialize from every
	/// stickman; their joint springs get the physical-limbs multiplier.
	/// </summary>
	public static List<StickmanPhysicsLimb> PhysicsLimbs = new List<StickmanPhysicsLimb>();
	public StickmanPhysicsAnimation.EyeLimbs eyeLimbs;
	/// <summary>
	/// The eyes: the torso-to-eyes limb with its drive spring, and the eye joint of the skeleton.
	/// </summary>
	[Serializable]
	public class EyeLimbs
	{
		public StickmanPhysicsLimb torsoEyesJoint;
		public StickmanAnimationLimb eyeJoint;
	}
}
