/*
 * Runs one stickman enemy. On wake it sets up health, weapon and aiming, and it turns hits on its
 * limbs into health loss. Every damage handler subtracts from health and calls OnHealthChange,
 * which hands off to OnDeath once health reaches zero or below. OnDeath makes the body limp, drops
 * the weapon, announces the death and destroys the object after a delay. The enemy state is
 * shared: Initialize picks behaviour from it, OnDeath sets it to dead, and both coroutines loop
 * only until it is dead. A jump flagged through OnPlayerJump is consumed by Update and may split
 * off limbs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public partial class StickmanEnemy : MonoBehaviour
{
	public float health
	{
		get
		{
			return this._health;
		}
		protected set
		{
			this._health = value;
		}
	}
	/// <summary>
	/// Seconds OnDeath waits before destroying the object. It is 0 while health is above zero. Once
	/// dead it is 10 when an enemy weapon is set and 3 otherwise, so health -5 with a weapon gives
	/// 10.
	/// </summary>
	public float destroyDelay
	{
		get
		{
			return this.health > 0f ? 0f : ((this.enemyWeapon != null) ? 10f : 3f);
		}
	}
	private void Awake()
	{
		this.Initialize();
	}
	/// <summary>
	/// Runs from Awake. Health starts at maxHealth unless custom settings give one, applied before
	/// the healthbar is sized. The head collider must be assigned before HandleEvents, which looks up
	/// its StickmanPhysicsLimb.
	/// </summary>
	private void Initialize()
	{
		// The custom health replaces maxHealth, but the healthbar below is still sized from
		// maxHealth, cast to int.
		this.health = this.maxHealth;
		if (this.useCustomSettings)
		{
			this.health = this.enemyWeaponCustomSettings.health;
		}
		if (this.useCustomSettings)
		{
			this.EquipWeapon(this.enemyWeaponCustomSettings);
		}
		this.healthbar.maxHealth = (int)this.maxHealth;
		foreach (StickmanPhysicsLimb limb in base.GetComponentsInChildren<StickmanPhysicsLimb>())
		{
			// Each listener closes over its own limb, so the handlers receive the limb that was
			// actually hit.
			StickmanPhysicsLimb capturedLimb = limb;
			limb.collisionDamage.AddListener(delegate(CollisionDamageArgs args)
			{
				this.OnLimbCollisionDamage(args, capturedLimb);
			});
			limb.bulletDamage.AddListener(delegate(BulletDamageArgs args)
			{
				this.OnLimbBulletDamage(args, capturedLimb);
			});
			limb.otherDamage.AddListener(delegate(OtherDamageArgs args)
			{
				this.OnLimbOtherDamage(args, capturedLimb);
			});
		}
		StickmanPhysicsController physicsController = base.GetComponent<StickmanPhysicsController>();
		Transform comSphereTransform = physicsController.comSphere.transform;
		// The head collider is the collider on this enemy's own centre-of-mass sphere, looked up
		// by the component type named in its collider settings.
		this.physicsAnimation.physicsController.headSphereCollider = comSphereTransform.GetComponent(physicsController.colliderSettings.colliderComponent) as Collider;
		this.enemyWeapon.physicsAnimation = this.physicsAnimation;
		this.stickmanWeaponIK.weaponSettings = this.enemyWeapon.weaponSettings;
		// GameControllerBase.instance and its player must already exist when this enemy wakes.
		this.stickmanWeaponIK.aimTarget = GameControllerBase.instance.stickmanPlayer.physicsAnimationController.physicsController.comSphere.transform;
		this.HandleEvents();
		GameControllerBase.instance.stickmanPlayer.onPlayerDeath += this.OnPlayerDeath;
		// RunningToPlayer starts a run with an active weapon. MirroringPlayer turns off the IK
		// constraint, the weapon and physics animation. Boss sets the random chance to 0, so the
		// animation loop never plays. Any other state keeps its inspector values.
		if (this.stickmanEnemyState == StickmanEnemyState.RunningToPlayer)
		{
			this.physicsAnimation.StartRun(new RunStartEventParams(1f, 0.5f, false, default(Vector2)));
			this.enemyWeapon.activated = true;
		}
		else if (this.stickmanEnemyState == StickmanEnemyState.MirroringPlayer)
		{
			this.stickmanWeaponIK.useConstraint = false;
			this.enemyWeapon.randomTriggering = false;
			this.enemyWeapon.activated = false;
			this.physicsAnimation.usePhysicsAnimation = false;
		}
		else if (this.stickmanEnemyState == StickmanEnemyState.Boss)
		{
			this.randomAnimationChance = 0f;
			this.enemyWeapon.randomTriggering = false;
			this.enemyWeapon.activated = false;
		}
		if (this.showRandomAnimations)
		{
			base.StartCoroutine(this.randomAnimationLoop());
		}
		base.StartCoroutine(this.stabilizeStickmanLimbs());
	}
	public float DistanceToPlayer()
	{
		// Positions become Vector2, so the distance is measured in the XY plane and z is ignored.
		return Vector2.Distance(this.physicsAnimation.physicsController.comSphere.transform.position, GameControllerBase.instance.stickmanPlayer.physicsAnimationController.physicsController.comSphere.transform.position);
	}
	private void OnDestroy()
	{
		base.StopAllCoroutines();
	}
	private void OnHealthChange()
	{
		// Zero counts as dead. Health can go negative, and later hits still land here, but OnDeath
		// returns at once for a dead enemy.
		if (this.health <= 0f)
		{
			this.OnDeath();
		}
	}
	private void HandleEvents()
	{
		// Head hits use their own scale: bullets by 500 rather than bulletDamageModifier, and
		// other damage by the numeric value of the damage type.
		this.physicsAnimation.physicsController.headSphereCollider.GetComponent<StickmanPhysicsLimb>().bulletDamage.AddListener(delegate(BulletDamageArgs args)
		{
			float damage = args.getDamage(500f);
			this.health -= damage;
			this.OnHealthChange();
		});
		this.physicsAnimation.physicsController.headSphereCollider.GetComponent<StickmanPhysicsLimb>().otherDamage.AddListener(delegate(OtherDamageArgs args)
		{
			float damage = (float)args.damageType;
			this.health -= damage;
			this.OnHealthChange();
		});
	}
	public void OnLimbCollisionDamage(CollisionDamageArgs args, StickmanPhysicsLimb limb)
	{
		// The value from getDamage is only logged. OnLimbCollision subtracts relative speed times
		// damageNormalizer instead, so a 20 m/s impact removes 0.02 health.
		float damage = args.getDamage(collisionDamageModifier);
		Debug.Log("On Collision Damage " + damage.ToString());
		this.OnLimbCollision(args.collision, limb, default(LimbCollisionDamage));
	}
	public void OnLimbBulletDamage(BulletDamageArgs args, StickmanPhysicsLimb limb)
	{
		// Bullet damage is scaled by bulletDamageModifier (2500) and applied at once.
		float damage = args.getDamage(bulletDamageModifier);
		Debug.Log("On Bullet Damage " + damage.ToString());
		this.health -= damage;
		this.OnHealthChange();
	}
	public void OnLimbOtherDamage(OtherDamageArgs args, StickmanPhysicsLimb limb)
	{
		// Fire, saw and explosion subtract fixed amounts; any other damage type leaves health
		// unchanged. With maxHealth 100, one saw or explosion hit kills, while fire needs seven
		// hits (7 × 15 = 105).
		if (args.damageType == OtherDamageType.Fire)
		{
			float damage = 15f;
			this.health -= damage;
			Debug.Log("Enemy Damage " + damage.ToString());
			this.OnHealthChange();
		}
		else if (args.damageType == OtherDamageType.RotatingSaw)
		{
			float damage = 14000f;
			Debug.Log("Circular Saw Damage " + damage.ToString());
			this.health -= damage;
			this.OnHealthChange();
		}
		else if (args.damageType == OtherDamageType.Explosion)
		{
			float damage = 25000f;
			this.health -= damage;
			this.OnHealthChange();
		}
	}
	/// <summary>
	/// Runs once: a dead enemy takes no second death.
	/// </summary>
	private void OnDeath()
	{
		if (this.stickmanEnemyState == StickmanEnemyState.dead)
		{
			return;
		}
		// State becomes dead before anything else. This makes the check above hold for re-entry,
		// and both coroutines leave their loops on their next pass.
		this.stickmanEnemyState = StickmanEnemyState.dead;
		// Only the head's listeners are cleared. Limb listeners added in Initialize stay and keep
		// calling OnHealthChange, where the dead check stops them.
		this.physicsAnimation.physicsController.headSphereCollider.GetComponent<StickmanPhysicsLimb>().bulletDamage.RemoveAllListeners();
		this.physicsAnimation.physicsController.headSphereCollider.GetComponent<StickmanPhysicsLimb>().otherDamage.RemoveAllListeners();
		EventDispatcher<EnemyDeathEvent>.Dispatch(EnemyDeathEvent.eventName, new EnemyDeathEvent(this));
		this.healthbar.Hide(0f);
		base.StartCoroutine(this.deathRoutine());
		if (this.enemyWeapon.spawnedWeapon != null)
		{
			this.enemyWeapon.Drop(0f);
		}
		// destroyDelay is read here with health at or below zero, so it is 10 or 3, never 0. The
		// last argument makes the timer count unscaled seconds.
		DOVirtual.DelayedCall(this.destroyDelay, delegate()
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}, true);
	}
	private void OnWeaponJointBreak()
	{
		// Acts only for a spawned weapon that was thrown. Once it breaks, the code waits 3
		// unscaled seconds and then fades it over 3 seconds down to a scale of 0.1.
		if (this.enemyWeapon.spawnedWeapon != null && this.enemyWeapon.weaponThrown)
		{
			this.enemyWeapon.spawnedWeapon.GetComponentInChildren<WeaponBase>().breakEvent.AddListener(delegate()
			{
				DOVirtual.DelayedCall(3f, delegate()
				{
					FadeoutScript fadeoutScript = this.enemyWeapon.spawnedWeapon.AddComponent<FadeoutScript>();
					fadeoutScript.fadeoutDelay = 0f;
					fadeoutScript.fadeoutTime = 3f;
					fadeoutScript.shrinkMode = false;
					fadeoutScript.minimumScale = 0.1f;
					fadeoutScript.startCallback();
				}, true);
			});
		}
	}
	private void OnLimbCollision(Collision collision, StickmanPhysicsLimb limb, LimbCollisionDamage damageInfo)
	{
		float damage = collision.relativeVelocity.magnitude * damageNormalizer;
		this.health -= damage;
		this.OnHealthChange();
	}
	/// <summary>
	/// The player killed: the level is lost.
	/// </summary>
	private void OnPlayerDeath()
	{
		this.OnLose();
	}
	public void OnPlayerJump()
	{
		this.playerJumped = true;
	}
	/// <summary>
	/// The enemy's physics body.
	/// </summary>
	public StickmanPhysicsController GetStickmanController()
	{
		return this.physicsAnimation.physicsController;
	}
	/// <summary>
	/// Kills the enemy from outside (a skipped level): its health goes to 0.
	/// </summary>
	public void CallDeath()
	{
		this.health = 0f;
		this.OnHealthChange();
	}
	/// <summary>
	/// Killed from outside (the circular saw), as CallDeath.
	/// </summary>
	public void Death(DeathData deathData, float delay, bool splitLimbs, bool disintegrate)
	{
		// The death data, delay and limb flags are ignored; only CallDeath's drop to zero health
		// happens.
		this.CallDeath();
	}
	/// <summary>
	/// The body goes limp the frame the enemy dies; OnDeath removes it after destroyDelay.
	/// </summary>
	private IEnumerator deathRoutine()
	{
		this.physicsAnimation.usePhysicsAnimation = false;
		yield break;
	}
	/// <summary>
	/// While the enemy lives, every randomAnimatinosDelay seconds one of its random animations plays
	/// with randomAnimationChance.
	/// </summary>
	private IEnumerator randomAnimationLoop()
	{
		while (this.stickmanEnemyState != StickmanEnemyState.dead)
		{
			// The wait comes before each roll, so the first animation can play only after one full
			// delay.
			yield return new WaitForSeconds(this.randomAnimatinosDelay);
			if (UnityEngine.Random.value < this.randomAnimationChance)
			{
				// randomAnimationsNames must not be empty: Random.Range(0, 0) returns 0, and
				// indexing an empty list throws.
				this.physicsAnimation.PlayNonPhysicsAnimation(this.randomAnimationsNames[UnityEngine.Random.Range(0, this.randomAnimationsNames.Count)]);
			}
		}
	}
	/// <summary>
	/// While the enemy lives, its limbs' spin is stopped after every physics step, so it keeps its
	/// pose until it dies.
	/// </summary>
	private IEnumerator stabilizeStickmanLimbs()
	{
		while (this.stickmanEnemyState != StickmanEnemyState.dead)
		{
			yield return new WaitForFixedUpdate();
			this.physicsAnimation.physicsController.StabilizePose();
		}
	}
	private void EquipWeapon(EnemyWeaponCustomSettings settings)
	{
		// Copies only weapon parameters; the health from the same settings is applied in
		// Initialize.
		this.enemyWeapon.distToEnemy = settings.distToEnemy;
		this.enemyWeapon.randomTriggering = settings.useRandomTriggering;
		this.enemyWeapon.throwDelay = settings.throwDelay;
		this.enemyWeapon.callIteration = settings.triggeringCallInterval;
		this.enemyWeapon.gunPrefab = settings.gunPrefab;
		this.enemyWeapon.bladePrefab = settings.bladePrefab;
		this.enemyWeapon.weaponSettings = settings.enemy.weaponSettings;
	}
	private void Update()
	{
		// A jump is consumed only while physics animation runs. The flag is cleared before the
		// roll, so each jump gives at most one chance to split.
		if (this.playerJumped && this.physicsAnimation.usePhysicsAnimation)
		{
			this.playerJumped = false;
			if (UnityEngine.Random.value < this.chanceToSplitLimbs)
			{
				StickmanPlayer player = UnityEngine.Object.FindObjectOfType<StickmanPlayer>();
				// The Vector3 difference becomes a 2D direction, and the push grows with distance:
				// 4 units apart with splitAwayForce 50 gives a force of 200.
				Vector2 direction = player.physicsAnimationController.physicsController.comSphere.transform.position - this.physicsAnimation.physicsController.comSphere.transform.position;
				float force = direction.magnitude * this.splitAwayForce;
				// Takes the first share of limb colliders, truncated: 10 colliders at 0.35 gives
				// 3. splitLimbsPercent must stay within 0..1, or GetRange throws.
				IEnumerable<Collider> colliders = this.physicsAnimation.physicsController.limbColliders.ToList<Collider>().GetRange(0, (int)((float)this.physicsAnimation.physicsController.limbColliders.Count * this.splitLimbsPercent));
				this.physicsAnimation.physicsController.SplitOut(colliders, direction, force);
				StickmanPhysicsController playerPhysicsController = UnityEngine.Object.FindObjectOfType<StickmanPlayer>().GetComponent<StickmanPhysicsController>();
				playerPhysicsController.EnableJointsAttachMode(false, 0f, 0f);
				// With delay 1 and time 0.5, limbs start disintegrating at 1 s, and the player's
				// joint mode is called again at 2 s (delay plus twice the time).
				DOVirtual.DelayedCall(this.limbsDissapearDelay, delegate()
				{
					this.physicsAnimation.physicsController.DisintigrateLimb(10, this.limbsDissapearTime);
				}, true);
				DOVirtual.DelayedCall(this.limbsDissapearDelay + this.limbsDissapearTime * 2f, delegate()
				{
					playerPhysicsController.EnableJointsAttachMode(false, 0f, 0.05f);
				}, true);
			}
		}
	}
	public StickmanPhysicsAnimation physicsAnimation;
	public StickmanWeaponIK stickmanWeaponIK;
	public EnemyWeapon enemyWeapon;
	public WorldHealthbar healthbar;
	[SerializeField]
	public StickmanEnemyWeaponType weaponType;
	public StickmanEnemyState stickmanEnemyState;
	/// <summary>
	/// The enemy's death: the camera follow to run when it dies (tFollowSettings).
	/// </summary>
	public DeathData death;
	/// <summary>
	/// Raised when the player is killed, which makes the level lost; the killer level's controller listens.
	/// </summary>
	public event Action OnLose;
	[Header("Health")]
	public float maxHealth;
	private float _health;
	/// <summary>
	/// Set by OnPlayerJump and cleared by Update when it is consumed.
	/// </summary>
	internal bool playerJumped;
	/// <summary>
	/// Multiplies collision relative speed in OnLimbCollision.
	/// </summary>
	public const float damageNormalizer = 0.001f;
	public const float collisionDamageModifier = 1500f;
	public const float bulletDamageModifier = 2500f;
	public const float circularSawDamageModifier = 500f;
	public const float explosionDamageModifier = 500f;
	[Header("Custom settings")]
	public bool useCustomSettings;
	public EnemyWeaponCustomSettings enemyWeaponCustomSettings;
	[Header("Limb scissors")]
	public float chanceToSplitLimbs;
	public float splitLimbsPercent;
	public float splitAwayForce;
	public float limbsDissapearDelay;
	public float limbsDissapearTime;
	[Header("Random Animations")]
	public List<string> randomAnimationsNames;
	public bool showRandomAnimations;
	public float randomAnimatinosDelay;
	/// <summary>
	/// Probability in 0..1, compared with Random.value every randomAnimatinosDelay seconds.
	/// </summary>
	public float randomAnimationChance;
	public float animationZoneTriggerRadius;
	[Header("Random Animations")]
	private float lastScreamTime;
	private float screamDelay;
}
