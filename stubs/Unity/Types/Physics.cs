// Stand-in for the Unity engine (UnityEngine physics): plain state, no simulation; queries find nothing but OverlapSphere (bounds).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}
	public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }

	public partial class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; } = 1f;
		public bool isKinematic { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public float maxAngularVelocity { get; set; } = 7f;
		public Vector3 centerOfMass { get; set; }
		public Vector3 inertiaTensor { get; set; } = Vector3.one;
		public Vector3 worldCenterOfMass => transform.TransformPoint(centerOfMass);
		public Vector3 position { get => transform.position; set => transform.position = value; }

		public List<Vector3> appliedForces = new List<Vector3>();
		public List<Vector3> appliedTorques = new List<Vector3>();

		bool sleeping;

		bool Simulated => !isKinematic && gameObject != null && gameObject.activeInHierarchy;

		static Vector3 Delta(Vector3 v, ForceMode mode, float massOrOne)
		{
			float dt = Time.fixedDeltaTime;
			switch (mode)
			{
				case ForceMode.Force: return v * dt / massOrOne;
				case ForceMode.Acceleration: return v * dt;
				case ForceMode.Impulse: return v / massOrOne;
				default: return v;
			}
		}

		static Vector3 Mask(Vector3 v, RigidbodyConstraints c, RigidbodyConstraints fx, RigidbodyConstraints fy, RigidbodyConstraints fz)
			=> new Vector3((c & fx) != 0 ? 0f : v.x, (c & fy) != 0 ? 0f : v.y, (c & fz) != 0 ? 0f : v.z);

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			appliedForces.Add(force);
			if (!Simulated) return;
			sleeping = false;
			Vector3 dv = Delta(force, mode, mass);
			velocity += Mask(dv, constraints, RigidbodyConstraints.FreezePositionX, RigidbodyConstraints.FreezePositionY, RigidbodyConstraints.FreezePositionZ);
		}

		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			appliedTorques.Add(torque);
			if (!Simulated) return;
			sleeping = false;
			Vector3 dw = Delta(torque, mode, 1f);
			if (mode == ForceMode.Force || mode == ForceMode.Impulse)
			{
				Vector3 i = inertiaTensor;
				dw = new Vector3(i.x != 0f ? dw.x / i.x : 0f, i.y != 0f ? dw.y / i.y : 0f, i.z != 0f ? dw.z / i.z : 0f);
			}
			dw = Mask(dw, constraints, RigidbodyConstraints.FreezeRotationX, RigidbodyConstraints.FreezeRotationY, RigidbodyConstraints.FreezeRotationZ);
			angularVelocity = Vector3.ClampMagnitude(angularVelocity + dw, maxAngularVelocity);
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
		{
			Vector3 body = worldCenterOfMass;
			float distance = Vector3.Distance(body, explosionPosition);
			if (explosionRadius > 0f && distance > explosionRadius) return;
			Vector3 origin = explosionPosition - Vector3.up * upwardsModifier;
			Vector3 dir = body - origin;
			dir = dir.sqrMagnitude > 0f ? dir.normalized : Vector3.up;
			float falloff = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
			AddForce(dir * (explosionForce * falloff), mode);
		}
	}

	public partial struct RaycastHit
	{
		public Collider collider { get; set; }
	}

	public partial struct ContactPoint
	{
		public ContactPoint(Vector3 point, Vector3 normal, float separation = 0f, Collider thisCollider = null, Collider otherCollider = null)
		{
			this.point = point; this.normal = normal; this.separation = separation; this.thisCollider = thisCollider; this.otherCollider = otherCollider; impulse = Vector3.zero;
		}
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public Vector3 impulse { get; set; }
		public float separation { get; set; }
		public Collider thisCollider { get; set; }
		public Collider otherCollider { get; set; }
	}

	public partial class Collision
	{
		GameObject m_GameObject;
		Transform m_Transform;
		Rigidbody m_Rigidbody;
		ContactPoint[] m_Contacts = new ContactPoint[0];

		public Collider collider { get; set; }
		public Rigidbody rigidbody
		{
			get => m_Rigidbody != null ? m_Rigidbody : collider != null ? collider.attachedRigidbody : null;
			set => m_Rigidbody = value;
		}
		public GameObject gameObject
		{
			get
			{
				if (m_GameObject != null) return m_GameObject;
				if (rigidbody != null) return rigidbody.gameObject;
				return collider != null ? collider.gameObject : null;
			}
			set => m_GameObject = value;
		}
		public Transform transform
		{
			get
			{
				if (m_Transform != null) return m_Transform;
				GameObject go = gameObject;
				return go != null ? go.transform : null;
			}
			set => m_Transform = value;
		}
		public Vector3 relativeVelocity { get; set; }
		public ContactPoint[] contacts { get => m_Contacts; set => m_Contacts = value ?? new ContactPoint[0]; }
		public ContactPoint GetContact(int index) => m_Contacts[index];
	}

	public static partial class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;
		const float Inf = float.PositiveInfinity;
		const QueryTriggerInteraction Global = QueryTriggerInteraction.UseGlobal;

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Inf, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = Global) => false;
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Inf, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = Global) { hitInfo = default; return false; }

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = Global) => Array.FindAll(Object.FindObjectsOfType<Collider>(), c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.bounds.SqrDistance(position) <= radius * radius);
	}
}
