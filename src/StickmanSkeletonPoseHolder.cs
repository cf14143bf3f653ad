using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable, so Unity stores the holder and its pose list inside whatever component declares
/// it.
/// </summary>
[Serializable]
public class StickmanSkeletonPoseHolder
{
	public List<StickmanSkeletonPose> poses;

	public void ApplyPose(string poseName, IStickmanSkeletonHolder skeletonHolder)
	{
		this.ApplyPose(this.GetPose(poseName), skeletonHolder);
	}

	/// <summary>
	/// Puts each limb named in the pose at its saved local position and rotation; limbs the
	/// skeleton does not have are skipped.
	/// </summary>
	public void ApplyPose(StickmanSkeletonPose pose, IStickmanSkeletonHolder skeletonHolder)
	{
		StickmanSkeletonLimb[] limbs = skeletonHolder.GetSkeletonLimbs();
		foreach (StickmanSkeletonLimbLocationHolder location in pose.limbsLocations)
		{
			StickmanSkeletonLimb limb = StickmanSkeletonUtils.GetSkeletonLimb(limbs, location.limbName);
			if (limb != null)
			{
				limb.GetLimbTransform().localPosition = location.limbLocation.position;
				limb.GetLimbTransform().localRotation = location.limbLocation.rotation;
			}
		}
	}

	/// <summary>
	/// Saves every limb's local position and rotation under the name, replacing a pose of that
	/// name.
	/// </summary>
	public void SavePose(string poseName, IStickmanSkeletonHolder skeletonHolder)
	{
		StickmanSkeletonPose pose = new StickmanSkeletonPose
		{
			poseName = poseName,
			limbsLocations = new List<StickmanSkeletonLimbLocationHolder>()
		};
		foreach (StickmanSkeletonLimb limb in skeletonHolder.GetSkeletonLimbs())
		{
			pose.limbsLocations.Add(new StickmanSkeletonLimbLocationHolder
			{
				limbName = limb.GetLimbName(),
				limbLocation = new StickmanSkeletonLimbLocation
				{
					position = limb.GetLimbTransform().localPosition,
					rotation = limb.GetLimbTransform().localRotation
				}
			});
		}
		this.poses.RemoveAll((StickmanSkeletonPose p) => p.poseName == poseName);
		this.poses.Add(pose);
	}

	public StickmanSkeletonPose GetPose(string poseName)
	{
		return this.poses.Find((StickmanSkeletonPose p) => p.poseName == poseName);
	}
}
