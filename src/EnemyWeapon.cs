using System.Collections;
using UnityEngine;

/// <summary>
/// Enemy guns have no ammo supply module. Callers of ammoSupplyModule always get null here and must
/// handle that.
/// </summary>
public class EnemyWeapon : WeaponBase
{
	public Transform shootPoint;

	public Rigidbody rb;

	public HingeJoint limbConnectionJoint;

	public float maxShootRadius;

	public float recoilForce;

	public float shotForce;

	public float minShotAngleThreshold;

	public float shotTrailTime;

	public float weaponIKFollowRotation = 0.1f;

	public LayerMask shootLayerMask;

	public LineRenderer bulletLine;

	public StickmanWeaponIK weaponIK;

	protected Coroutine bullletLineCoroutine;

	[Header("Sequences")]
	public EnemyWeapon.WeaponJointBreakEvent OnWeaponJointBreak;

	[Header("Settings")]
	public Transform armsIKRoot;

	public EnemyWeaponSpawnSettings spawnSettings;

	/// <summary>
	/// Holds one value per joint for the starting break force.
	/// </summary>
	private float[] startJointsBreakForce;

	[Header("AI")]
	public AIWeaponSettings weaponSettings;

	public StickmanPhysicsAnimation physicsAnimation;

	public float distToEnemy;

	public bool randomTriggering;

	public float throwDelay;

	public float callIteration;

	public GameObject gunPrefab;

	public GameObject bladePrefab;

	/// <summary>
	/// The weapon object in the enemy's hand.
	/// </summary>
	public GameObject spawnedWeapon;

	public bool weaponThrown;

	public override IAmmoSupplyModule ammoSupplyModule
	{
		get
		{
			return null;
		}
	}

	public void EmployCustomWeaponSettings(EnemyWeaponCustomSettings customSettings)
	{
	}

	public void EmployWeaponSpawnSettings(Transform armsIK, StickmanPhysicsController skeletonHolder)
	{
	}

	private IEnumerator stabilizeWeaponOnCreation()
	{
		return null;
	}

	public void SaveWeaponSpawnSettings()
	{
	}

	/// <summary>
	/// Fires along the shoot point's right with shotForce; the recoil pushes the weapon back with
	/// recoilForce.
	/// </summary>
	public override void Shoot()
	{
		base.ShootRay(this.shootPoint, this.maxShootRadius, this.shootLayerMask, this.shotForce);
		this.rb.AddForce(-this.shootPoint.right * this.recoilForce, ForceMode.Impulse);
	}

	private IEnumerator animateBulletLine(Vector3 origin, Vector3 hitPoint)
	{
		return null;
	}

	/// <summary>
	/// Shoots when the target is within maxShootRadius and the weapon points within
	/// minShotAngleThreshold degrees of it.
	/// </summary>
	public override bool ShootInput()
	{
		bool result = false;
		Vector3 toTarget = this.weaponIK.aimTarget.position - this.shootPoint.position;
		result = toTarget.magnitude <= this.maxShootRadius && Vector3.Angle(this.shootPoint.right, toTarget) <= this.minShotAngleThreshold;
		return result;
	}

	/// <summary>
	/// An activated weapon turns toward its target before it decides to shoot.
	/// </summary>
	protected override void Update()
	{
		if (this.activated && this.weaponIK.doUpdateIK)
		{
			this.weaponIK.UpdateIK();
		}
		base.Update();
	}

	/// <summary>
	/// Stops using the weapon and lets it fall from the hand: its hand joint goes after delay seconds.
	/// </summary>
	public void Drop(float delay)
	{
		this.activated = false;
		UnityEngine.Object.Destroy(this.limbConnectionJoint, delay);
	}

	/// <summary>
	/// Unity calls this when a joint on this GameObject breaks. It passes the force that exceeded
	/// the joint's break force.
	/// </summary>
	private void OnJointBreak(float breakForce)
	{
		this.breakEvent.Invoke();
		if (this.OnWeaponJointBreak != null)
		{
			this.OnWeaponJointBreak();
		}
	}

	public EnemyWeapon()
	{
	}

	public delegate void WeaponJointBreakEvent();
}
