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

	public override IAmmoSupplyModule ammoSupplyModule
	{
		get
		{
			return null;
		}
	}

	public void EmployCustomWeaponSettings(EnemyWeaponCustomSettings s)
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

	public override void Shoot()
	{
	}

	private IEnumerator animateBulletLine(Vector3 origin, Vector3 hitPoint)
	{
		return null;
	}

	public override bool ShootInput()
	{
		bool result = false;
		return result;
	}

	/// <summary>
	/// Unity calls this when a joint on this GameObject breaks. It passes the force that exceeded
	/// the joint's break force.
	/// </summary>
	private void OnJointBreak(float breakForce)
	{
	}

	public EnemyWeapon()
	{
	}

	public delegate void WeaponJointBreakEvent();
}
