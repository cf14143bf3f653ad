// Stand-in for the Unity engine (UnityEngine joints): plain state, no simulation.
using System;

namespace UnityEngine
{
	[Serializable] public partial struct JointSpring { public float spring, damper, targetPosition; }

	[Serializable]
	public partial struct JointLimits
	{
		public float min, max, bounciness, bounceMinVelocity, contactDistance;
	}

	[Serializable] public partial struct JointMotor { public float targetVelocity, force; public bool freeSpin; }

	public partial class Joint : Component
	{
		public Rigidbody connectedBody { get; set; }
		public Vector3 anchor { get; set; }
		public Vector3 connectedAnchor { get; set; }
		public Vector3 axis { get; set; } = Vector3.right;
		public bool autoConfigureConnectedAnchor { get; set; } = true;
		public float breakForce { get; set; } = float.PositiveInfinity;
		public float breakTorque { get; set; } = float.PositiveInfinity;
		public bool enableCollision { get; set; }
		public bool enablePreprocessing { get; set; } = true;
		public float massScale { get; set; } = 1f;
		public float connectedMassScale { get; set; } = 1f;
		/// <summary>
		/// Settable here and never computed; in Unity currentForce and currentTorque are read-only
		/// values reported by the physics step.
		/// </summary>
		public Vector3 currentForce { get; set; }
		public Vector3 currentTorque { get; set; }
	}

	public partial class HingeJoint : Joint
	{
		public JointSpring spring { get; set; }
		public bool useSpring { get; set; }
		public JointLimits limits { get; set; }
		public bool useLimits { get; set; }
		public JointMotor motor { get; set; }
		public bool useMotor { get; set; }
		/// <summary>
		/// Plain settable values here; Unity reports the hinge angle and velocity read-only from
		/// the simulation.
		/// </summary>
		public float angle { get; set; }
		public float velocity { get; set; }
	}

	public partial class ConfigurableJoint : Joint
	{
		public Quaternion targetRotation { get; set; } = Quaternion.identity;
	}
}
