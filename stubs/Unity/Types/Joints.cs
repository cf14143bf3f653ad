// Stand-in for the Unity engine (UnityEngine joints): plain state, no simulation.
using System;

namespace UnityEngine
{
	[Serializable] public partial struct JointSpring { public float spring, damper, targetPosition; }

	[Serializable]
	public partial struct JointLimits
	{
		public float min, max, bounciness, bounceMinVelocity, contactDistance;
		public float minBounce { get => bounciness; set => bounciness = value; }
		public float maxBounce { get => bounciness; set => bounciness = value; }
	}

	[Serializable] public partial struct JointMotor { public float targetVelocity, force; public bool freeSpin; }

	[Serializable]
	public partial struct JointDrive
	{
		public float positionSpring, positionDamper, maximumForce;
		public bool useAcceleration;
	}

	[Serializable] public partial struct SoftJointLimit { public float limit, bounciness, contactDistance; }
	[Serializable] public partial struct SoftJointLimitSpring { public float spring, damper; }

	public enum ConfigurableJointMotion { Locked = 0, Limited = 1, Free = 2 }
	public enum RotationDriveMode { XYAndZ = 0, Slerp = 1 }
	public enum JointProjectionMode { None = 0, PositionAndRotation = 1, PositionOnly = 2 }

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
		// Settable so tests can stand for the solver.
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
		public bool extendedLimits { get; set; }
		public bool useAcceleration { get; set; }
		// Settable so tests can stand for the solver.
		public float angle { get; set; }
		public float velocity { get; set; }
	}

	public partial class FixedJoint : Joint { }

	public partial class SpringJoint : Joint
	{
		public float spring { get; set; } = 10f;
		public float damper { get; set; } = 0.2f;
		public float minDistance { get; set; }
		public float maxDistance { get; set; }
		public float tolerance { get; set; } = 0.025f;
	}

	public partial class CharacterJoint : Joint
	{
		public Vector3 swingAxis { get; set; } = Vector3.up;
		public SoftJointLimitSpring twistLimitSpring { get; set; }
		public SoftJointLimitSpring swingLimitSpring { get; set; }
		public SoftJointLimit lowTwistLimit { get; set; } = new SoftJointLimit { limit = -20f };
		public SoftJointLimit highTwistLimit { get; set; } = new SoftJointLimit { limit = 70f };
		public SoftJointLimit swing1Limit { get; set; } = new SoftJointLimit { limit = 40f };
		public SoftJointLimit swing2Limit { get; set; } = new SoftJointLimit { limit = 40f };
		public bool enableProjection { get; set; }
		public float projectionDistance { get; set; } = 0.1f;
		public float projectionAngle { get; set; } = 180f;
	}

	public partial class ConfigurableJoint : Joint
	{
		public Vector3 secondaryAxis { get; set; } = Vector3.up;
		public ConfigurableJointMotion xMotion { get; set; } = ConfigurableJointMotion.Free;
		public ConfigurableJointMotion yMotion { get; set; } = ConfigurableJointMotion.Free;
		public ConfigurableJointMotion zMotion { get; set; } = ConfigurableJointMotion.Free;
		public ConfigurableJointMotion angularXMotion { get; set; } = ConfigurableJointMotion.Free;
		public ConfigurableJointMotion angularYMotion { get; set; } = ConfigurableJointMotion.Free;
		public ConfigurableJointMotion angularZMotion { get; set; } = ConfigurableJointMotion.Free;
		public SoftJointLimit linearLimit { get; set; }
		public SoftJointLimit lowAngularXLimit { get; set; }
		public SoftJointLimit highAngularXLimit { get; set; }
		public SoftJointLimit angularYLimit { get; set; }
		public SoftJointLimit angularZLimit { get; set; }
		public SoftJointLimitSpring linearLimitSpring { get; set; }
		public SoftJointLimitSpring angularXLimitSpring { get; set; }
		public SoftJointLimitSpring angularYZLimitSpring { get; set; }
		public Vector3 targetPosition { get; set; }
		public Vector3 targetVelocity { get; set; }
		public Quaternion targetRotation { get; set; } = Quaternion.identity;
		public Vector3 targetAngularVelocity { get; set; }
		public JointDrive xDrive { get; set; }
		public JointDrive yDrive { get; set; }
		public JointDrive zDrive { get; set; }
		public JointDrive angularXDrive { get; set; }
		public JointDrive angularYZDrive { get; set; }
		public JointDrive slerpDrive { get; set; }
		public RotationDriveMode rotationDriveMode { get; set; }
		public JointProjectionMode projectionMode { get; set; }
		public float projectionDistance { get; set; } = 0.1f;
		public float projectionAngle { get; set; } = 180f;
		public bool configuredInWorldSpace { get; set; }
		public bool swapBodies { get; set; }
	}
}
