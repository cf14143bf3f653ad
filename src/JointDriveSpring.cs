using System;

/// <summary>
/// The spring that drives a limb's joint toward its target angle: baseAngle plus targetAngleOffset.
/// </summary>
[Serializable]
public class JointDriveSpring
{
	public float spring;

	public float damper;

	public float targetAngleOffset;

	public float baseAngle;

	public float inertiaAngle;
}
