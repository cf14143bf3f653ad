using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StickmanAnimationLimb : StickmanSkeletonLimb
{
	public SpriteRenderer spriteRenderer;

	public float spring;

	public float damper;

	public bool useSpring;

	/// <summary>
	/// The joint limits the physics limb of the same name takes over (StickmanPhysicsController.MatchJointsInfo).
	/// </summary>
	public JointLimitsStruct limits;

	/// <summary>
	/// The type of the physics limb this limb animates; none when it has no physics body.
	/// </summary>
	public PhysicsLimbType physicsLimbType;

	public bool isSolidPhysicsLimb
	{
		get
		{
			return this.physicsLimbType != PhysicsLimbType.none;
		}
	}

	public override string GetLimbName()
	{
		return base.GetLimbName();
	}

	public override Transform GetLimbTransform()
	{
		return base.GetLimbTransform();
	}

	public override PhysicsLimbType GetPhysicsLimbType()
	{
		return this.physicsLimbType;
	}

	public StickmanAnimationLimb()
	{
	}
}
