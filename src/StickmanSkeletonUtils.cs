using System;
using System.Collections.Generic;
using UnityEngine;

public static class StickmanSkeletonUtils
{
	/// <summary>
	/// These static fields are shared by the whole process. Unity does not serialize static fields,
	/// so they get no values from scenes or prefabs.
	/// </summary>
	public static string[] skeletonLimbs = new string[] { "head", "body", "hips", "upperarm_l", "forearm_l", "upperarm_r", "forearm_r", "thigh_l", "shin_l", "thigh_r", "shin_r" };

	public static Dictionary<string, int> limbsWeaponIKPriority;

	public static Dictionary<string, int> limbsOrderLayers;

	public static Dictionary<string, StickmanPhysicsLimbInfo> physicsLimbsInfo;

	public static Dictionary<string, float> collisionDamageModificators;

	/// <summary>
	/// Gives each named limb of the controller the velocity and angular velocity of its entry.
	/// </summary>
	public static void ApplyMotionInfo(StickmanLimbPhysicsMotionInfo[] info, StickmanPhysicsController controller)
	{
		foreach (StickmanLimbPhysicsMotionInfo limbInfo in info)
		{
			Rigidbody rb = StickmanSkeletonUtils.GetSkeletonPhysicsLimb(controller, limbInfo.limbName).rb;
			rb.velocity = limbInfo.velocity;
			rb.angularVelocity = limbInfo.angularVelocity;
		}
	}

	public static StickmanLimbPhysicsMotionInfo[] GetPhysicsLimbsMotionInfo(StickmanPhysicsController controller)
	{
		return Array.ConvertAll(controller.physicsLimbs, (StickmanPhysicsLimb limb) => new StickmanLimbPhysicsMotionInfo
		{
			limbName = limb.GetLimbName(),
			velocity = limb.rb.velocity,
			angularVelocity = limb.rb.angularVelocity
		});
	}

	/// <summary>
	/// Each first limb with the second limb of the same name (ignoring case), or null when there is
	/// none.
	/// </summary>
	public static Dictionary<StickmanSkeletonLimb, StickmanSkeletonLimb> GetConnectedLimbs(StickmanSkeletonLimb[] firstLimbs, StickmanSkeletonLimb[] secondLimbs)
	{
		Dictionary<StickmanSkeletonLimb, StickmanSkeletonLimb> connected = new Dictionary<StickmanSkeletonLimb, StickmanSkeletonLimb>();
		foreach (StickmanSkeletonLimb limb in firstLimbs)
		{
			connected.Add(limb, StickmanSkeletonUtils.GetSkeletonLimb(secondLimbs, limb.GetLimbName()));
		}
		return connected;
	}

	/// <summary>
	/// Each animation limb with the physics limb of the same name; animation limbs without one are
	/// left out.
	/// </summary>
	public static Dictionary<StickmanAnimationLimb, StickmanPhysicsLimb> GetConnectedSpecializedLimbs(StickmanAnimationController animationController, StickmanPhysicsController physicsController)
	{
		Dictionary<StickmanAnimationLimb, StickmanPhysicsLimb> connected = new Dictionary<StickmanAnimationLimb, StickmanPhysicsLimb>();
		foreach (StickmanAnimationLimb limb in animationController.animationLimbs)
		{
			StickmanPhysicsLimb physicsLimb = StickmanSkeletonUtils.GetSkeletonPhysicsLimb(physicsController, limb.GetLimbName());
			if (physicsLimb != null)
			{
				connected.Add(limb, physicsLimb);
			}
		}
		return connected;
	}

	public static StickmanPhysicsLimb GetSkeletonPhysicsLimb(StickmanPhysicsController physicsController, string name)
	{
		return StickmanSkeletonUtils.GetPhysicsLimb(physicsController.physicsLimbs, name);
	}

	public static StickmanPhysicsLimb GetPhysicsLimb(StickmanPhysicsLimb[] physicsLimbs, string name)
	{
		return (StickmanPhysicsLimb)StickmanSkeletonUtils.GetSkeletonLimb(physicsLimbs, name);
	}

	public static StickmanAnimationLimb GetSkeletonAnimationLimb(StickmanAnimationController animationController, string name)
	{
		return (StickmanAnimationLimb)StickmanSkeletonUtils.GetSkeletonLimb(animationController.animationLimbs, name);
	}

	/// <summary>
	/// The limb with that name, ignoring case, or null.
	/// </summary>
	public static StickmanSkeletonLimb GetSkeletonLimb(StickmanSkeletonLimb[] skeletonLimbs, string name)
	{
		return Array.Find(skeletonLimbs, (StickmanSkeletonLimb limb) => string.Equals(limb.GetLimbName(), name, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>
	/// The name's place in skeletonLimbs, ignoring case; -1 when it is not there.
	/// </summary>
	public static int GetSkeletonLimbID(string name)
	{
		return Array.FindIndex(StickmanSkeletonUtils.skeletonLimbs, (string limbName) => string.Equals(limbName, name, StringComparison.OrdinalIgnoreCase));
	}

	public static StickmanPoseConvertionInfo GetConvertionInfo(StickmanPoseConvertionInfoGroup convertionGroup, string limbName)
	{
		return convertionGroup.convertionInfos.Find((StickmanPoseConvertionInfo info) => info.limbName == limbName);
	}
}
