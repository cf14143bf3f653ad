// Stand-in for the Unity engine (UnityEngine physics): plain state, no simulation; Raycast and OverlapSphere answer by collider bounds.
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
	public partial class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; } = 1f;
		public bool isKinematic { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public float maxAngularVelocity { get; set; } = 7f;
		public Vector3 position { get => transform.position; set => transform.position = value; }

		public List<Vector3> appliedTorques = new List<Vector3>();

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

		/// <summary>
		/// Velocity changes at once here, with frozen axes zeroed; Unity queues the force and
		/// applies it in the next physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (Simulated) velocity += Mask(Delta(force, mode, mass), constraints, RigidbodyConstraints.FreezePositionX, RigidbodyConstraints.FreezePositionY, RigidbodyConstraints.FreezePositionZ);
		}

		/// <summary>
		/// Every call is recorded in appliedTorques, even when the body is not simulated; the
		/// change ignores the inertia tensor that Unity divides by for Force and Impulse.
		/// </summary>
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			appliedTorques.Add(torque);
			if (!Simulated) return;
			Vector3 dw = Mask(Delta(torque, mode, 1f), constraints, RigidbodyConstraints.FreezeRotationX, RigidbodyConstraints.FreezeRotationY, RigidbodyConstraints.FreezeRotationZ);
			angularVelocity = Vector3.ClampMagnitude(angularVelocity + dw, maxAngularVelocity);
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
		{
			Vector3 body = transform.position;
			float distance = Vector3.Distance(body, explosionPosition);
			if (explosionRadius > 0f && distance > explosionRadius) return;
			Vector3 dir = body - (explosionPosition - Vector3.up * upwardsModifier);
			dir = dir.sqrMagnitude > 0f ? dir.normalized : Vector3.up;
			float falloff = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
			AddForce(dir * (explosionForce * falloff), mode);
		}
	}

	public partial struct RaycastHit
	{
		/// <summary>
		/// Only the collider is filled; Unity's hit also carries point, normal and distance, which
		/// this stub lacks.
		/// </summary>
		public Collider collider { get; set; }
	}

	public partial struct ContactPoint
	{
		public ContactPoint(Vector3 point, Vector3 normal) { this.point = point; this.normal = normal; }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
	}

	public partial class Collision
	{
		ContactPoint[] m_Contacts = new ContactPoint[0];

		public GameObject gameObject { get; set; }
		public Transform transform => gameObject != null ? gameObject.transform : null;
		public Vector3 relativeVelocity { get; set; }
		public ContactPoint[] contacts { get => m_Contacts; set => m_Contacts = value ?? new ContactPoint[0]; }
		public ContactPoint GetContact(int index) => m_Contacts[index];
	}

	public static partial class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = -5) => Raycast(origin, direction, out _, maxDistance, layerMask);

		// The nearest enabled collider of the mask whose bounds the ray enters within maxDistance (as
		// Unity, not one the origin is inside).
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -5)
		{
			hitInfo = default;
			float nearest = float.PositiveInfinity;
			Vector3 d = direction.normalized;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				float near = float.NegativeInfinity, far = maxDistance;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (d[i] == 0f) { if (origin[i] < b.min[i] || origin[i] > b.max[i]) far = -1f; continue; }
					float t1 = (b.min[i] - origin[i]) / d[i], t2 = (b.max[i] - origin[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near >= 0f && near <= far && near < nearest) { nearest = near; hitInfo.collider = c; }
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Tests the sphere against each collider's world box, so a collider whose real shape lies
		/// outside the sphere can still be returned; Unity tests the actual shapes.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1) => Array.FindAll(Object.FindObjectsOfType<Collider>(), c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.bounds.SqrDistance(position) <= radius * radius);
	}
}
