/*
 * Serializable, inspector-editable copy of Unity's JointLimits; GetJointLimit builds a new
 * JointLimits value from the five fields on each call.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

[Serializable]
public class JointLimitsStruct
{
	public float min;

	public float max;

	public float bounciness;

	public float bounceMinVelocity;

	public float contactDistance;

	public JointLimits GetJointLimit()
	{
		return new JointLimits
		{
			min = this.min,
			max = this.max,
			bounciness = this.bounciness,
			bounceMinVelocity = this.bounceMinVelocity,
			contactDistance = this.contactDistance
		};
	}
}
