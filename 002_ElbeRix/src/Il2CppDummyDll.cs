using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundPlayerInstance : UnityPoolObject
{
	public AudioSource audioSource;

	protected override void Awake()
	{
	}

	public override void Create()
	{
	}

	public override void OnPush()
	{
	}

	public override void Push()
	{
	}

	public void PlaySoundOnce(AudioClip clip, SoundPlaySettings s)
	{
	}

	public void PlaySoundLoop(AudioClip clip, SoundPlaySettings s)
	{
	}

	public SoundPlayerInstance()
	{
	}
}

public class SpeedUp : MonoBehaviour
{
	public float force;

	/// <summary>
	/// ForceMode decides how force is applied. Force and Acceleration act per second over the
	/// physics step, while Impulse and VelocityChange act at once. Force and Impulse are scaled by
	/// the body's mass; Acceleration and VelocityChange ignore it.
	/// </summary>
	public ForceMode forceMode;

	/// <summary>
	/// Each set bit stands for one layer, and a body's layer counts only if its bit is set. A mask
	/// of 0 matches no layer.
	/// </summary>
	public LayerMask forceMask;

	public int arrowsCount;

	public float arrowsSpacing;

	public BoxCollider zoneCollider;

	public SpriteRenderer[] arrows;

	public Transform arrowPrefab;

	public Transform arrowsHolder;

	public Color arrowColor1;

	public Color arrowColor2;

	public float animationSpeed;

	public float animationRepeatDelay;

	private Coroutine animationCoroutine;

	private Transform _t;

	public Vector3 forceDirection
	{
		get
		{
			return default(Vector3);
		}
	}

	private void Start()
	{
	}

	private IEnumerator arrowsAnimation()
	{
		return null;
	}

	/// <summary>
	/// Unity calls this on the fixed physics step, so forces added here stay in step with the
	/// rigidbody simulation.
	/// </summary>
	private void FixedUpdate()
	{
	}
}

public class StickmanAnimationCallbacks : MonoBehaviour
{
	public StickmanPhysicsAnimation stickmanPhysicsAnimation;

	public StickmanAnimationController stickmanAnimationController;

	public StickmanPhysicsController stickmanPhysicsController;

	public StickmanPlayer stickmanPlayer;

	private float lastFinalAnimationEventTime;

	public void JumpFinalAnimationEvent()
	{
	}
}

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

	public void Initialize(StickmanPhysicsAnimation controller)
	{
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
		return null;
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

public class StickmanAnimationLimb : StickmanSkeletonLimb
{
	public SpriteRenderer spriteRenderer;

	public float spring;

	public float damper;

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

	public StickmanAnimationLimb()
	{
	}
}
