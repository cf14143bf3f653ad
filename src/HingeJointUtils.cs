/*
 * Copies HingeJoint settings to and from a HingeJointSettingsHolder ScriptableObject. GetSettings
 * creates a new in-memory holder and fills it through WriteSettingsToAsset, and GetJoint adds a
 * new HingeJoint to a Rigidbody's GameObject and applies a holder's settings, so a joint can be
 * captured and later rebuilt.
 */
using UnityEngine;

public static class HingeJointUtils
{
	public static HingeJointSettingsHolder GetSettings(HingeJoint hj)
	{
		HingeJointSettingsHolder holder = ScriptableObject.CreateInstance<HingeJointSettingsHolder>();
		HingeJointUtils.WriteSettingsToAsset(holder, hj);
		return holder;
	}

	public static void WriteSettingsToAsset(HingeJointSettingsHolder holder, HingeJoint hj)
	{
		holder.anchor = hj.anchor;
		// angle, currentForce, currentTorque and velocity are read-only readings of the joint at
		// capture time, so GetJoint has nothing to write them back to.
		holder.angle = hj.angle;
		holder.autoConfigureConnectedAnchor = hj.autoConfigureConnectedAnchor;
		holder.axis = hj.axis;
		holder.breakForce = hj.breakForce;
		holder.breakTorque = hj.breakTorque;
		holder.connectedAnchor = hj.connectedAnchor;
		holder.connectedBody = hj.connectedBody;
		holder.connectedMassScale = hj.connectedMassScale;
		holder.currentForce = hj.currentForce;
		holder.currentTorque = hj.currentTorque;
		holder.enablePreprocessing = hj.enablePreprocessing;
		holder.enableCollision = hj.enableCollision;
		// The limits, motor and spring are copied field by field into the holder's own struct
		// types, which GetJoint turns back into Unity structs.
		holder.limits = new JointLimitsStruct { min = hj.limits.min, max = hj.limits.max, bounciness = hj.limits.bounciness, bounceMinVelocity = hj.limits.bounceMinVelocity, contactDistance = hj.limits.contactDistance };
		holder.massScale = hj.massScale;
		holder.motor = new JointMotorStruct { force = hj.motor.force, freeSpin = hj.motor.freeSpin, targetVelocity = hj.motor.targetVelocity };
		holder.spring = new JointSpringStruct { damper = hj.spring.damper, spring = hj.spring.spring, targetPosition = hj.spring.targetPosition };
		holder.useLimits = hj.useLimits;
		holder.useMotor = hj.useMotor;
		holder.useSpring = hj.useSpring;
		holder.velocity = hj.velocity;
	}

	/// <summary>
	/// Unity joint limits, motors and springs are structs, so edits must be assigned back.
	/// </summary>
	public static HingeJoint GetJoint(Rigidbody target, HingeJointSettingsHolder settings)
	{
		// AddComponent always adds a new joint, so calling this twice on one target leaves two
		// joints.
		HingeJoint hj = target.gameObject.AddComponent<HingeJoint>();
		hj.autoConfigureConnectedAnchor = settings.autoConfigureConnectedAnchor;
		hj.anchor = settings.anchor;
		hj.axis = settings.axis;
		hj.breakForce = settings.breakForce;
		hj.breakTorque = settings.breakTorque;
		// This is the Rigidbody captured in the holder, so the new joint links to that same body;
		// a null value anchors the joint to world space.
		hj.connectedBody = settings.connectedBody;
		hj.connectedAnchor = settings.connectedAnchor;
		hj.connectedMassScale = settings.connectedMassScale;
		hj.enablePreprocessing = settings.enablePreprocessing;
		hj.enableCollision = settings.enableCollision;
		hj.limits = settings.limits.GetJointLimit();
		hj.massScale = settings.massScale;
		hj.motor = settings.motor.GetJointMotor();
		hj.spring = settings.spring.GetJointSpring();
		hj.useLimits = settings.useLimits;
		hj.useMotor = settings.useMotor;
		hj.useSpring = settings.useSpring;
		return hj;
	}
}
