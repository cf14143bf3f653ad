using System.Collections.Generic;
using UnityEngine;

public static class StickmanSkeletonUtils
{
	/// <summary>
	/// These static fields are shared by the whole process. Unity does not serialize static fields,
	/// so they get no values from scenes or prefabs.
	/// </summary>
	public static string[] skeletonLimbs;

	public static Dictionary<string, int> limbsWeaponIKPriority;

	public static Dictionary<string, int> limbsOrderLayers;

	public static Dictionary<string, StickmanPhysicsLimbInfo> physicsLimbsInfo;

	public static Dictionary<string, float> collisionDamageModificators;

	public static void ApplyMotionInfo(StickmanLimbPhysicsMotionInfo[] info, StickmanPhysicsController controller)
	{
	}

	public static StickmanLimbPhysicsMotionInfo[] GetPhysicsLimbsMotionInfo(StickmanPhysicsController controller)
	{
		return default(StickmanLimbPhysicsMotionInfo[]);
	}

	public static Dictionary<StickmanSkeletonLimb, StickmanSkeletonLimb> GetConnectedLimbs(StickmanSkeletonLimb[] firstLimbs, StickmanSkeletonLimb[] secondLimbs)
	{
		return default(Dictionary<StickmanSkeletonLimb, StickmanSkeletonLimb>);
	}

	public static Dictionary<StickmanAnimationLimb, StickmanPhysicsLimb> GetConnectedSpecializedLimbs(StickmanAnimationController animationController, StickmanPhysicsController physicsController)
	{
		return default(Dictionary<StickmanAnimationLimb, StickmanPhysicsLimb>);
	}

	public static StickmanPhysicsLimb GetSkeletonPhysicsLimb(StickmanPhysicsController physicsController, string name)
	{
		return default(StickmanPhysicsLimb);
	}

	public static StickmanPhysicsLimb GetPhysicsLimb(StickmanPhysicsLimb[] physicsLimbs, string name)
	{
		return default(StickmanPhysicsLimb);
	}

	public static StickmanAnimationLimb GetSkeletonAnimationLimb(StickmanAnimationController animationController, string name)
	{
		return default(StickmanAnimationLimb);
	}

	public static StickmanSkeletonLimb GetSkeletonLimb(StickmanSkeletonLimb[] skeletonLimbs, string name)
	{
		return default(StickmanSkeletonLimb);
	}

	public static int GetSkeletonLimbID(string name)
	{
		return default(int);
	}

	public static StickmanPoseConvertionInfo GetConvertionInfo(StickmanPoseConvertionInfoGroup spcig, string limbName)
	{
		return default(StickmanPoseConvertionInfo);
	}
}
