using System;
using System.Linq;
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

	/// <summary>
	/// The player's death: the camera follow to run on it (tFollowSettings).
	/// </summary>
	public DeathData death;

	public Action onPlayerDeath;

	public Action onPlayerReset;

	/// <summary>
	/// The run the next motion start begins, given by the run-start input.
	/// </summary>
	private RunStartEventParams runStartEventParams;

	/// <summary>
	/// What each used ability level above the starting one adds, in percent.
	/// </summary>
	private const float abilityLevelPercent = 25f;

	public bool dead
	{
		get
		{
			return this.playerState == StickmanPlayerState.dead;
		}
	}

	private void Awake()
	{
		StickmanPlayer.instance = this;
	}

	private void Start()
	{
		this.Initialize();
	}

	private void Initialize()
	{
		this.physicsAnimationController.physicsController.Initialize(this.physicsAnimationController);
		this.physicsAnimationController.animationController.Initialize(this.physicsAnimationController);
		this.physicsAnimationController.Initialize();
		this.ApplyAbilities();
		this.HandleOutfitProperties();
		this.health = this.maxHealth * (1f + this.abilityHealthPercent * 0.01f);
		this.HandleEvents();
	}

	/// <summary>
	/// Runs on the game's start of motion: starts the run or the jump from position the last input
	/// asked for.
	/// </summary>
	public void OnStartMotion()
	{
		if (this.motionStartType == StickmanMotionStartType.run)
		{
			this.physicsAnimationController.StartRun(this.runStartEventParams);
		}
		else
		{
			this.physicsAnimationController.JumpFromPosition(this.physicsAnimationController.savedJumpDirection, this.physicsAnimationController.savedJumpForce);
		}
	}

	/// <summary>
	/// Reads the saved ability levels (AbilitiesCanvas: "health", "power" for the jump, "speed" for
	/// the rotation); each used level above the starting one adds abilityLevelPercent.
	/// </summary>
	public void ApplyAbilities()
	{
		this.abilityHealthPercent = StickmanPlayer.GetAbilityLevel("health") * StickmanPlayer.abilityLevelPercent;
		this.abilityJumpForcePercent = StickmanPlayer.GetAbilityLevel("power") * StickmanPlayer.abilityLevelPercent;
		this.abilityRotationForcePercent = StickmanPlayer.GetAbilityLevel("speed") * StickmanPlayer.abilityLevelPercent;
	}

	/// <summary>
	/// Saved as the state of each level, e.g. "2,2,1,0" (used, used, unlocked, locked) is level 1.
	/// </summary>
	private static int GetAbilityLevel(string abilityName)
	{
		string used = ((int)SkillIndicatorState.used).ToString();
		return PlayerPrefs.GetString(DataString.ABILITY_ + abilityName, used).Split(',').Count((string state) => state == used) - 1;
	}

	/// <summary>
	/// The outfit's protections (handed over by the outfit screen) count only up to the most a hit
	/// may be reduced.
	/// </summary>
	private void HandleOutfitProperties()
	{
		this.collisionDamageOutfitProtectionPercent = Mathf.Min(this.collisionDamageOutfitProtectionPercent, this.maxCollisionDamageReducted);
		this.bulletDamageOutfitProtectionPercent = Mathf.Min(this.bulletDamageOutfitProtectionPercent, this.maxBulletDamageReducted);
	}

	private void Update()
	{
		if (this.playerState == StickmanPlayerState.alive)
		{
			this.HandleInput();
		}
	}

	private void LateUpdate()
	{
	}

	/// <summary>
	/// Listens to its limbs' damage, the game's start of motion and, where the scene has one, the
	/// InputManager's jump, run-start and run-jump input.
	/// </summary>
	private void HandleEvents()
	{
		StickmanPhysicsController physicsController = this.physicsAnimationController.physicsController;
		physicsController.OnLimbCollisionDamage += this.OnLimbCollisionDamage;
		physicsController.OnLimbBulletDamage += this.OnLimbBulletDamage;
		physicsController.OnLimbOtherDamage += this.OnLimbOtherDamage;
		GameEvents.OnStartMotion += this.OnStartMotion;
		InputManager inputManager = SinglentonMonoBehaviour<InputManager>.instance;
		if (inputManager != null)
		{
			inputManager.OnJumpInputEvent += this.OnJumpInput;
			inputManager.OnRunStartInputEvent += this.OnRunStartInput;
			inputManager.OnRunJumpInputEvent += this.OnRunJumpInput;
		}
	}

	/// <summary>
	/// Dies once: the ragdoll goes limp, the listeners and the game controller are told.
	/// </summary>
	public void OnDeath()
	{
		if (this.playerState == StickmanPlayerState.dead)
		{
			return;
		}
		this.playerState = StickmanPlayerState.dead;
		this.physicsAnimationController.usePhysicsAnimation = false;
		if (this.onPlayerDeath != null)
		{
			this.onPlayerDeath();
		}
		GameControllerBase.instance.OnPlayerDeath();
	}

	/// <summary>
	/// Killed from outside (the circular saw).
	/// </summary>
	public void Death(DeathData deathData, float delay, bool splitLimbs, bool disintegrate)
	{
		this.OnDeath();
	}

	private void OnDestroy()
	{
		GameEvents.OnStartMotion -= this.OnStartMotion;
		InputManager inputManager = SinglentonMonoBehaviour<InputManager>.instance;
		if (inputManager != null)
		{
			inputManager.OnJumpInputEvent -= this.OnJumpInput;
			inputManager.OnRunStartInputEvent -= this.OnRunStartInput;
			inputManager.OnRunJumpInputEvent -= this.OnRunJumpInput;
		}
	}

	/// <summary>
	/// Alive again at full health, the skeleton back at its start and the limbs still.
	/// </summary>
	public void ResetPlayer()
	{
		this.playerState = StickmanPlayerState.alive;
		this.health = this.maxHealth * (1f + this.abilityHealthPercent * 0.01f);
		this.physicsAnimationController.LevelReset();
		this.physicsAnimationController.physicsController.ApplyRbFuncToAllLimbs(delegate(Rigidbody rb)
		{
			rb.velocity = Vector3.zero;
			rb.angularVelocity = Vector3.zero;
		});
		if (this.onPlayerReset != null)
		{
			this.onPlayerReset();
		}
	}

	/// <summary>
	/// The hit's damage with the collision modifier, less the outfit and ability protection (in
	/// percent); the player dies at 0.
	/// </summary>
	public void OnLimbCollisionDamage(CollisionDamageArgs args, StickmanPhysicsLimb limb)
	{
		this.health -= args.getDamage(collisionDamageModifier) * (1f - (this.collisionDamageOutfitProtectionPercent + this.abilityProtectionPercent) * 0.01f);
		if (this.health <= 0f)
		{
			this.OnDeath();
		}
	}

	/// <summary>
	/// As collision damage, with the bullet modifier and protection: a bullet of 1000 with 20
	/// percent protection takes 1000 × 25 × 0.001 × 0.8 = 20.
	/// </summary>
	public void OnLimbBulletDamage(BulletDamageArgs args, StickmanPhysicsLimb limb)
	{
		this.health -= args.getDamage(bulletDamageModifier) * (1f - (this.bulletDamageOutfitProtectionPercent + this.abilityProtectionPercent) * 0.01f);
		if (this.health <= 0f)
		{
			this.OnDeath();
		}
	}

	/// <summary>
	/// Fire and explosions hit as a collision does (its modifier and protection): an explosion with
	/// its main damage, fire with the 15 an enemy takes from it.
	/// </summary>
	public void OnLimbOtherDamage(OtherDamageArgs args, StickmanPhysicsLimb limb)
	{
		if (args.damageType == OtherDamageType.Explosion)
		{
			this.OnLimbCollisionDamage(new CollisionDamageArgs(null, ((ExplosionDamageArgs)args.argValue).mainDamage), limb);
		}
		else if (args.damageType == OtherDamageType.Fire)
		{
			this.OnLimbCollisionDamage(new CollisionDamageArgs(null, 15f), limb);
		}
	}

	/// <summary>
	/// Turns the body in the direction (1 counter-clockwise, -1 clockwise) with the air or ground
	/// torque, raised by the rotation ability and the agility.
	/// </summary>
	public void ApplyPhysicsTorque(int direction)
	{
		float modifier = (float)direction * (1f + (this.abilityRotationForcePercent + this.agilityPercent) * 0.01f);
		this.physicsAnimationController.physicsController.ApplyTorque(this.airTorqueForce * modifier, this.groundTorqueForce * modifier);
	}

	public void ActivateStunt(string stuntName)
	{
		this.physicsAnimationController.ActivateStunt(stuntName);
	}

	public void RunJumpInput(RunStartEventParams runStartEventParams)
	{
	}

	/// <summary>
	/// The jump button while running: a run jump with jumpForce along the jump arrow, sent as input.
	/// </summary>
	public void GetJumpInput()
	{
		SinglentonMonoBehaviour<InputManager>.instance.TriggerRunJumpInputEvent(new JumpEventParams
		{
			jumpDirection = this.jumpDirectionArrow.GetProgressArrowRotation() * Vector3.right,
			jumpForce = this.jumpForce
		});
	}

	/// <summary>
	/// Each rotation button of the input canvas held turns the body its way (the HUD's aim the weapon).
	/// </summary>
	private void HandleInput()
	{
		foreach (InGameRotationButton rotationButton in UnityEngine.Object.FindObjectsOfType<InGameRotationButton>())
		{
			if (rotationButton.isPressed && rotationButton.GetComponentInParent<InputManager>() != null)
			{
				this.ApplyPhysicsTorque(rotationButton.direction);
			}
		}
	}

	/// <summary>
	/// A jump while running, raised by the jump ability; the player's physics buff makes it flip.
	/// </summary>
	private void OnRunJumpInput(JumpEventParams runJumpInput)
	{
		runJumpInput.jumpForce *= 1f + this.abilityJumpForcePercent * 0.01f;
		runJumpInput.buff = this.playerBuffPhysic;
		this.physicsAnimationController.RunJump(runJumpInput);
	}

	/// <summary>
	/// Keeps the run and starts the motion with it.
	/// </summary>
	private void OnRunStartInput(RunStartEventParams runStartInputParams)
	{
		this.motionStartType = StickmanMotionStartType.run;
		this.runStartEventParams = runStartInputParams;
		GameEvents.TriggerEvent(GameEvent.on_start_motion);
	}

	public void JumpCallback()
	{
	}

	/// <summary>
	/// Keeps the jump from position and starts the motion with it. The direction is the jump arrow's;
	/// a charged jump takes jumpForce times the charge (0..100), an uncharged one
	/// defaultJumpFromPositionForce, both raised by the jump ability: charge 50 with jumpForce 20 and
	/// no ability is 10.
	/// </summary>
	private void OnJumpInput(JumpEventParams jumpInput)
	{
		float force = (jumpInput.progress > 0f) ? (this.jumpForce * jumpInput.progress * 0.01f) : this.defaultJumpFromPositionForce;
		this.motionStartType = StickmanMotionStartType.jump_from_position;
		this.physicsAnimationController.savedJumpDirection = this.jumpDirectionArrow.GetProgressArrowRotation() * Vector3.right;
		this.physicsAnimationController.savedJumpForce = force * (1f + this.abilityJumpForcePercent * 0.01f);
		GameEvents.TriggerEvent(GameEvent.on_start_motion);
	}

	public void Teleport(Vector3 target)
	{
	}

	/// <summary>
	/// The weapon module the hero uses in a destroy level (KillerGC).
	/// </summary>
	public Player_Weapon weaponModule;

	public void ChangeWeaponByModule(Player_Weapon module)
	{
		this.weaponModule = module;
		this.playerWeaponSystem.ActivateWeapon(module);
	}

	/// <summary>
	/// Takes the hero out of play once a destroy level is won: no more input, and its limbs' damage
	/// no longer counts.
	/// </summary>
	public void DisableHero()
	{
		base.enabled = false;
		StickmanPhysicsController physicsController = this.physicsAnimationController.physicsController;
		physicsController.OnLimbCollisionDamage -= this.OnLimbCollisionDamage;
		physicsController.OnLimbBulletDamage -= this.OnLimbBulletDamage;
		physicsController.OnLimbOtherDamage -= this.OnLimbOtherDamage;
	}
}
