using System;
using System.Collections.Generic;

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
	}

	public void ApplyPose(StickmanSkeletonPose pose, IStickmanSkeletonHolder skeletonHolder)
	{
	}

	public void SavePose(string poseName, IStickmanSkeletonHolder skeletonHolder)
	{
	}

	public StickmanSkeletonPose GetPose(string poseName)
	{
		return default(StickmanSkeletonPose);
	}
}
