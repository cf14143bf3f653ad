using System.Collections.Generic;
using System.Runtime.InteropServices;
using BraneNor.WeaponIK;
using UnityEngine;

/// <summary>
/// Holds the IK anchors, poses and weapon units this enemy stickman uses to aim a held weapon at
/// targetPlayer.
/// </summary>
public class StickmanWeaponIK : MonoBehaviour
{
	public WeaponIKTarget currentIKTarget;

	public StickmanAnimationController animationController;

	public List<IKAnchor> anchors;

	public List<IKAnchorsPose> poses;

	public Transform anchorsHolder;

	public Transform directionStartPoint;

	public int currentEditorPoseID;

	public bool doUpdateIK = true;

	[Header("Weapon")]
	public int weaponPrefabID;

	public WeaponUnit[] weaponUnits;

	public EnemyWeapon currentWeapon;

	public StickmanPlayer targetPlayer;

	/// <summary>
	/// The hands that hold the weapon (the left forearm reaches out, the right one twists), paired by
	/// StickmanPhysicsAnimation.Initialize.
	/// </summary>
	[HideInInspector]
	public StickmanAnimationLimb extendedHand;

	[HideInInspector]
	public StickmanPhysicsLimb extendedHandPhysicsLimb;

	[HideInInspector]
	public StickmanAnimationLimb twistHand;

	[HideInInspector]
	public StickmanPhysicsLimb twistHandPhysicsLimb;

	/// <summary>
	/// What the weapon aims at (the player's centre sphere for an enemy).
	/// </summary>
	public Transform aimTarget;

	public bool useConstraint = true;

	public AIWeaponSettings weaponSettings;

	public LayerMask shotBlockMask;

	public float targetResolveDelay = 0.5f;

	/// <summary>
	/// -1 lies below any Time.time value, so it cannot match a real resolution time.
	/// </summary>
	private float lastTargetResolutionTime = -1f;

	private Dictionary<Transform, Color> debugSpheres;

	/// <summary>
	/// The unit direction from directionStartPoint to aimTarget.
	/// </summary>
	public Vector3 GetTargetDirection()
	{
		return (this.aimTarget.position - this.directionStartPoint.position).normalized;
	}

	/// <summary>
	/// customSettings is marked Optional, so callers may pass only the weapon type.
	/// </summary>
	public EnemyWeapon InitializeWeapon(StickmanEnemyWeaponType weaponType, [Optional] EnemyWeaponCustomSettings customSettings)
	{
		return null;
	}

	public void SetPose(string poseName)
	{
	}

	public int GetWeaponID(string weaponName)
	{
		return 0;
	}

	private void ResolveTargetTransform()
	{
	}

	/// <summary>
	/// Turns the current weapon toward the target, weaponIKFollowRotation of the way each call.
	/// </summary>
	public void UpdateIK()
	{
		Vector3 direction = this.GetTargetDirection();
		Quaternion aim = Quaternion.Euler(0f, 0f, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
		this.currentWeapon.transform.rotation = Quaternion.Slerp(this.currentWeapon.transform.rotation, aim, this.currentWeapon.weaponIKFollowRotation);
	}

	private void OnDrawGizmos()
	{
	}
}
