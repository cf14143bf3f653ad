using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StickmanAnimationController : MonoBehaviour, IStickmanSkeletonHolder
{
	[HideInInspector]
	public StickmanPhysicsAnimation animationPhysicsController;

	public StickmanAnimationLimb[] animationLimbs;

	public StickmanSkeletonPoseHolder posesHolder;

	/// <summary>
	/// Hidden from the inspector but still serialized, so the value is saved with the object.
	/// </summary>
	[HideInInspector]
	public int currentEditorPoseID;

	[HideInInspector]
	public int currentEditorColorScheme;

	private Dictionary<string, StickmanPoseConvertionInfo> initializationPoseConvertionInfo;

	public StickmanPoseConvertionInfoGroup initializationPoseConvertionGroup;

	public Color inGameSkeletonSpritesColor;

	public List<StickmanAnimationController.StickmanAnimationSkeletonColorScheme> colorSchemes;

	public Animator animator;

	public StickmanAnimationController.CustomStuntAnimationTransition[] customTransitions;

	public float defaultStuntCrossFade;

	public float defaultStuntTransitionTime;

	private string lastPlayedStuntAnimation;

	private Dictionary<SpriteRenderer, bool> dataGraphicsState;

	/// <summary>
	/// The skeleton's centre sphere, pinned to the physics body's one.
	/// </summary>
	public Transform comSphere;

	/// <summary>
	/// When set, the body flips after each jump (StickmanPhysicsAnimation.JumpCallback).
	/// </summary>
	public bool randomStunt;

	private string currentAnimation;

	public List<StickmanSkeletonLimb> limbs
	{
		get
		{
			return new List<StickmanSkeletonLimb>(this.animationLimbs);
		}
	}

	public void Initialize(StickmanPhysicsAnimation controller)
	{
		this.animationPhysicsController = controller;
	}

	/// <summary>
	/// Cross-fades into the animation once (a stunt), remembering it as the last stunt played.
	/// </summary>
	public void PlayAnimationOnce(string animationName)
	{
		this.lastPlayedStuntAnimation = animationName;
		this.animator.CrossFade(animationName, this.defaultStuntCrossFade);
	}

	/// <summary>
	/// Makes the animation the current one and cross-fades into it.
	/// </summary>
	public void SetCurrentAnimation(string animationName, float crossFadeValue)
	{
		this.currentAnimation = animationName;
		this.animator.CrossFade(animationName, crossFadeValue);
	}

	/// <summary>
	/// Advances the animation by this frame's time times speed.
	/// </summary>
	public void Step(float speed)
	{
		this.animator.Update(Time.deltaTime * speed);
	}

	/// <summary>
	/// The limb of this skeleton with that place in StickmanSkeletonUtils.skeletonLimbs, or null.
	/// </summary>
	public StickmanAnimationLimb GetLimbByAlias(int order)
	{
		return Array.Find(this.animationLimbs, (StickmanAnimationLimb limb) => limb.order == order);
	}

	/// <summary>
	/// The animation limb with that order under the given bone (the bone included), or null.
	/// </summary>
	public static StickmanAnimationLimb GetLimbByAlias(int order, StickmanSkeletonLimb parentBone)
	{
		return Array.Find(parentBone.GetComponentsInChildren<StickmanAnimationLimb>(), (StickmanAnimationLimb limb) => limb.order == order);
	}

	public void LevelReset()
	{
	}

	public void ShowAllGraphics(bool show)
	{
	}

	public void SetAnimationLimbsColor(Color color)
	{
	}

	public StickmanPoseConvertionInfoGroup GetInitializationConvertionGroup()
	{
		return default(StickmanPoseConvertionInfoGroup);
	}

	public void SetInitializationPose()
	{
	}

	public void SetRunSpeed(float runSpeed)
	{
	}

	public void SetJumpFromPositionDirection(Vector2 jumpDirection)
	{
	}

	public void OnJumpBlendAnimationCallback()
	{
	}

	public void PlayStuntAnimation(string stuntName)
	{
	}

	public void PlayAnimation(string animationName, float crossFadeValue = -1f)
	{
	}

	public void PlayJointsFrequencyAnimation(string animationName, float crossFadeValue = 0.5f)
	{
	}

	private void GeneratePoseConvertionInfo()
	{
	}

	public StickmanSkeletonLimb[] GetSkeletonLimbs()
	{
		return this.animationLimbs;
	}

	/// <summary>
	/// Serializable so Unity saves the array entries and shows them in the inspector.
	/// </summary>
	[Serializable]
	public class CustomStuntAnimationTransition
	{
		public string startStunt;

		public string endStunt;

		public string transitionAnimation;

		public float transitionTime;
	}

	/// <summary>
	/// Serializable so each scheme's colors are saved with the controller and can be edited in the
	/// inspector.
	/// </summary>
	[Serializable]
	public class StickmanAnimationSkeletonColorScheme
	{
		public Color[] colors;
	}
}
