using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Values every stickman shares: the joint constants of each JointsFrequencyState (filled by whoever
/// sets up the game; empty until then) and the player's master body, its root physics limb.
/// </summary>
public static class Shared
{
	public static Dictionary<JointsFrequencyState, Shared.JointsFrequencyConstants> jointsFrequencyConstants = new Dictionary<JointsFrequencyState, Shared.JointsFrequencyConstants>();

	public static StickmanPhysicsLimb getMasterBody
	{
		get
		{
			return Array.Find(StickmanPlayer.instance.physicsAnimationController.physicsController.physicsLimbs, (StickmanPhysicsLimb limb) => limb.physicsLimbType == PhysicsLimbType.root);
		}
	}

	[Serializable]
	public class JointsFrequencyConstants
	{
		public JointDriveSpring defaultJointsSpring;

		public float defaultJointsSpringMult;

		public float defaultPhysicalLimbsJointsSpringMult;

		public float defaultTargetAngleOffset;

		public float defaultBaseAngle;

		public JointDriveSpring eyesTargetSpring;

		public float eyesJointsSpringMult;

		public float buoyancyFactor;

		public float buoyancyDamper;

		public float buoyancySinking;

		public Vector3 buoyancyCenterOfMass;

		public float groundedTime;
	}
}
