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

	public LayerMask shotBlockMask;

	public float targetResolveDelay = 0.5f;

	/// <summary>
	/// -1 lies below any Time.time value, so it cannot match a real resolution time.
	/// </summary>
	private float lastTargetResolutionTime = -1f;

	private Dictionary<Transform, Color> debugSpheres;

	public Vector3 GetTargetDirection()
	{
		return default(Vector3);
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

	public void UpdateIK()
	{
	}

	private void OnDrawGizmos()
	{
	}
}
