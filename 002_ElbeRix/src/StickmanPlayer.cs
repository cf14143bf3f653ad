using DG.Tweening;
using Spine.Unity;
using UnityEngine;

public class StickmanPlayer : MonoBehaviour
{
	/// <summary>
	/// Static, so Unity does not serialize it. The reference outlives this object until something
	/// reassigns it.
	/// </summary>
	public static StickmanPlayer instance;

	public StickmanPlayerState playerState;

	public StickmanMotionStartType motionStartType;

	public StickmanPhysicsAnimation physicsAnimationController;

	public EquipmentPlayerHolder equipmentHolder;

	public PlayerWeaponSystem playerWeaponSystem;

	public CameraFollow playerCamera;

	[Header("Run Properties")]
	public float airTorqueForce;

	public float groundTorqueForce;

	public float abilityRotationForcePercent;

	[Header("Jump Properties")]
	public float jumpForce;

	public float defaultJumpFromPositionForce;

	public float abilityJumpForcePercent;

	[Header("Animation Properties")]
	public Vector2 minMaxRunAnimationSpeed;

	private float runInputSpeed;

	[HideInInspector]
	[Header("Abilities Modificators")]
	public float abilityHealthPercent;

	public float buffPhysic;

	public float maxHealth;

	/// <summary>
	/// The setter is protected, so only this class and its subclasses can change health. Other code
	/// can only read it.
	/// </summary>
	public float health
	{
		get { return _health; }
		protected set { _health = value; }
	}

	private float _health;

	[Header("Damage Properties")]
	public const float damageNormalizer = 0.001f;

	public const float collisionDamageModifier = 2f;

	public const float bulletDamageModifier = 25f;

	[Header("Protection Properties")]
	public float collisionDamageOutfitProtectionPercent;

	public float bulletDamageOutfitProtectionPercent;

	public float abilityProtectionPercent;

	public float agilityPercent;

	public float maxCollisionDamageReducted;

	public float maxBulletDamageReducted;

	[Header("Jump Properties")]
	public JumpDirectionArrow jumpDirectionArrow;

	public RunZoneTrigger runZoneTrigger;

	public RunJumpDirectionArrow runJumpDirectionArrow;

	[Header("Weapons Visualization")]
	public float playerWeaponUseDelay;

	public float playerWeaponSlowmotionTime;

	[Header("Death Visualization")]
	private float chanceToSplitLimbs;

	private float splitLimbsPercent;

	[Header("Screams")]
	private float lastScreamTime;

	private float screamDelay;

	private float lastImpactSoundTime;

	private float impactSoundDelay;

	/// <summary>
	/// Private but serialized, so it is assigned in the inspector and saved with the scene or
	/// prefab.
	/// </summary>
	[SerializeField]
	private GamePlayConfig gamePlayConfig;

	[HideInInspector]
	public bool playerBuffPhysic;

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Initialize()
	{
	}

	public void OnStartMotion()
	{
	}

	public void ApplyAbilities()
	{
	}

	private void HandleOutfitProperties()
	{
	}

	private void Update()
	{
	}

	private void LateUpdate()
	{
	}

	private void HandleEvents()
	{
	}

	public void OnDeath()
	{
	}

	private void OnDestroy()
	{
	}

	public void ResetPlayer()
	{
	}

	public void OnLimbCollisionDamage(CollisionDamageArgs args, StickmanPhysicsLimb limb)
	{
	}

	public void OnLimbBulletDamage(BulletDamageArgs args, StickmanPhysicsLimb limb)
	{
	}

	public void OnLimbOtherDamage(OtherDamageArgs args, StickmanPhysicsLimb limb)
	{
	}

	public void ApplyPhysicsTorque(int direction)
	{
	}

	public void ActivateStunt(string stuntName)
	{
	}

	public void RunJumpInput(RunStartEventParams runStartEventParams)
	{
	}

	public void GetJumpInput()
	{
	}

	private void HandleInput()
	{
	}

	private void OnRunJumpInput(JumpEventParams runJumpInput)
	{
	}

	private void OnRunStartInput(RunStartEventParams runStartInputParams)
	{
	}

	public void JumpCallback()
	{
	}

	private void OnJumpInput(JumpEventParams jumpInput)
	{
	}

	public void Teleport(Vector3 target)
	{
	}
}
