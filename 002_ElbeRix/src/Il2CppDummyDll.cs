using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundPlayerInstance : UnityPoolObject
{
	public AudioSource audioSource;

	protected override void Awake()
	{
		base.Awake();
	}

	public override void Create()
	{
	}

	public override void OnPush()
	{
	}

	public override void Push()
	{
		this.audioSource.Stop();
		base.Push();
	}

	/// <summary>
	/// Plays the clip once and goes back to its pool when the clip has ended.
	/// </summary>
	public void PlaySoundOnce(AudioClip clip, SoundPlaySettings s)
	{
		this.audioSource.clip = clip;
		this.audioSource.volume = s.volume;
		this.audioSource.pitch = s.pitch;
		this.audioSource.loop = false;
		this.audioSource.Play();
		base.Invoke("Recycle", clip.length);
	}

	/// <summary>
	/// Plays the clip over and over until the instance is pushed back into its pool.
	/// </summary>
	public void PlaySoundLoop(AudioClip clip, SoundPlaySettings s)
	{
		this.audioSource.clip = clip;
		this.audioSource.volume = s.volume;
		this.audioSource.pitch = s.pitch;
		this.audioSource.loop = true;
		this.audioSource.Play();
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
			return this._t.right;
		}
	}

	private void Start()
	{
		this._t = base.transform;
		this.arrows = new SpriteRenderer[this.arrowsCount];
		for (int i = 0; i < this.arrowsCount; i++)
		{
			Transform arrow = UnityEngine.Object.Instantiate<Transform>(this.arrowPrefab, this.arrowsHolder);
			arrow.localPosition = new Vector3(i * this.arrowsSpacing, 0f, 0f);
			this.arrows[i] = arrow.GetComponent<SpriteRenderer>();
		}
		this.animationCoroutine = base.StartCoroutine(this.arrowsAnimation());
	}

	private IEnumerator arrowsAnimation()
	{
		while (true)
		{
			foreach (SpriteRenderer arrow in this.arrows)
			{
				arrow.color = this.arrowColor2;
				yield return new WaitForSeconds(1f / this.animationSpeed);
				arrow.color = this.arrowColor1;
			}
			yield return new WaitForSeconds(this.animationRepeatDelay);
		}
	}

	/// <summary>
	/// Unity calls this on the fixed physics step, so forces added here stay in step with the
	/// rigidbody simulation.
	/// </summary>
	private void FixedUpdate()
	{
		foreach (Rigidbody rb in UnityEngine.Object.FindObjectsOfType<Rigidbody>())
		{
			if (((1 << rb.gameObject.layer) & this.forceMask.value) != 0 && this.zoneCollider.bounds.Contains(rb.position))
			{
				rb.AddForce(this.forceDirection * this.force, this.forceMode);
			}
		}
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

public class StickmanAnimationLimb : StickmanSkeletonLimb
{
	public SpriteRenderer spriteRenderer;

	public float spring;

	public float damper;

	public bool useSpring;

	/// <summary>
	/// The joint limits the physics limb of the same name takes over (StickmanPhysicsController.MatchJointsInfo).
	/// </summary>
	public JointLimitsStruct limits;

	/// <summary>
	/// The type of the physics limb this limb animates; none when it has no physics body.
	/// </summary>
	public PhysicsLimbType physicsLimbType;

	public bool isSolidPhysicsLimb
	{
		get
		{
			return this.physicsLimbType != PhysicsLimbType.none;
		}
	}

	public override string GetLimbName()
	{
		return base.GetLimbName();
	}

	public override Transform GetLimbTransform()
	{
		return base.GetLimbTransform();
	}

	public override PhysicsLimbType GetPhysicsLimbType()
	{
		return this.physicsLimbType;
	}

	public StickmanAnimationLimb()
	{
	}
}
