using UnityEngine;

public static class HingeJointUtils
{
	public static HingeJointSettingsHolder GetSettings(HingeJoint hj)
	{
		return null;
	}

	public static void WriteSettingsToAsset(HingeJointSettingsHolder holder, HingeJoint hj)
	{
	}

	/// <summary>
	/// Unity joint limits, motors and springs are structs, so edits must be assigned back.
	/// </summary>
	public static HingeJoint GetJoint(Rigidbody target, HingeJointSettingsHolder settings)
	{
		return null;
	}
}
