/*
 * Serializable copy of Unity's JointSpring settings; GetJointSpring returns a fresh JointSpring
 * built from the three fields.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

[Serializable]
public class JointSpringStruct
{
	public float damper;

	public float spring;

	public float targetPosition;

	public JointSpring GetJointSpring()
	{
		return new JointSpring
		{
			damper = this.damper,
			spring = this.spring,
			targetPosition = this.targetPosition
		};
	}
}
