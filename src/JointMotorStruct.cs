/*
 * Serializable copy of Unity's JointMotor settings; GetJointMotor returns a fresh JointMotor built
 * from the three fields.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

[Serializable]
public class JointMotorStruct
{
	public float force;

	public bool freeSpin;

	public float targetVelocity;

	public JointMotor GetJointMotor()
	{
		return new JointMotor
		{
			force = this.force,
			freeSpin = this.freeSpin,
			targetVelocity = this.targetVelocity
		};
	}
}
