// Stand-in for the Unity engine (UnityEngine 2D physics): plain state, no simulation; queries find nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D { Force = 0, Impulse = 1 }
	public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }
	public enum RigidbodyInterpolation2D { None = 0, Interpolate = 1, Extrapolate = 2 }
	public enum CollisionDetectionMode2D { Discrete = 0, Continuous = 1 }
	public enum RigidbodySleepMode2D { NeverSleep = 0, StartAwake = 1, StartAsleep = 2 }

	[Flags]
	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

	public partial class PhysicsMaterial2D : Object
	{
		public PhysicsMaterial2D() { }
		public PhysicsMaterial2D(string name) { this.name = name; }
		public float friction { get; set; } = 0.4f;
		public float bounciness { get; set; }
	}

	public partial class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public Vector2 linearVelocity { get => velocity; set => velocity = value; }
		public float angularVelocity { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public float gravityScale { get; set; } = 1f;
		public float inertia { get; set; } = 1f;
		public RigidbodyType2D bodyType { get; set; }
		public bool isKinematic { get => bodyType == RigidbodyType2D.Kinematic; set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		public bool simulated { get; set; } = true;
		public bool useAutoMass { get; set; }
		public bool freezeRotation
		{
			get => (constraints & RigidbodyConstraints2D.FreezeRotation) != 0;
			set => constraints = value ? constraints | RigidbodyConstraints2D.FreezeRotation : constraints & ~RigidbodyConstraints2D.FreezeRotation;
		}
		public RigidbodyConstraints2D constraints { get; set; }
		public RigidbodyInterpolation2D interpolation { get; set; }
		public CollisionDetectionMode2D collisionDetectionMode { get; set; }
		public RigidbodySleepMode2D sleepMode { get; set; } = RigidbodySleepMode2D.StartAwake;
		public PhysicsMaterial2D sharedMaterial { get; set; }
		public Vector2 centerOfMass { get; set; }
		public Vector2 worldCenterOfMass => transform.TransformPoint(centerOfMass);
		public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
		public float rotation
		{
			get => transform.rotation.eulerAngles.z;
			set => transform.rotation = Quaternion.Euler(0f, 0f, value);
		}

		// Every force and torque given to AddForce*/AddTorque, for tests to read.
		public List<Vector2> appliedForces = new List<Vector2>();
		public List<float> appliedTorques = new List<float>();

		bool sleeping;
		public void Sleep() { sleeping = true; }
		public void WakeUp() { sleeping = false; }
		public bool IsSleeping() => sleeping;
		public bool IsAwake() => !sleeping;
		public void MovePosition(Vector2 position) { this.position = position; }
		public void MoveRotation(float angle) { rotation = angle; }
		public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }

		bool Simulated => simulated && bodyType == RigidbodyType2D.Dynamic && gameObject != null && gameObject.activeInHierarchy;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			appliedForces.Add(force);
			if (!Simulated) return;
			sleeping = false;
			Vector2 dv = mode == ForceMode2D.Force ? force * Time.fixedDeltaTime / mass : force / mass;
			if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) dv.x = 0f;
			if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) dv.y = 0f;
			velocity += dv;
		}
		public void AddRelativeForce(Vector2 relativeForce, ForceMode2D mode = ForceMode2D.Force) => AddForce(transform.rotation * (Vector3)relativeForce, mode);
		// Angular velocity is in degrees per second, as in Unity.
		public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
		{
			appliedTorques.Add(torque);
			if (!Simulated || (constraints & RigidbodyConstraints2D.FreezeRotation) != 0) return;
			sleeping = false;
			float dw = mode == ForceMode2D.Force ? torque * Time.fixedDeltaTime / inertia : torque / inertia;
			angularVelocity += dw * Mathf.Rad2Deg;
		}
		public void AddForceAtPosition(Vector2 force, Vector2 position, ForceMode2D mode = ForceMode2D.Force)
		{
			AddForce(force, mode);
			Vector2 r = position - worldCenterOfMass;
			float torque = r.x * force.y - r.y * force.x;
			if (torque != 0f) AddTorque(torque, mode);
		}
		public Vector2 GetPoint(Vector2 point) => transform.InverseTransformPoint(point);
		public Vector2 GetRelativePoint(Vector2 relativePoint) => transform.TransformPoint(relativePoint);
	}

	public partial class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public bool usedByEffector { get; set; }
		public bool usedByComposite { get; set; }
		public float density { get; set; } = 1f;
		public Vector2 offset { get; set; }
		public PhysicsMaterial2D sharedMaterial { get; set; }
		public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
		public float friction => sharedMaterial != null ? sharedMaterial.friction : 0.4f;
		public float bounciness => sharedMaterial != null ? sharedMaterial.bounciness : 0f;

		protected virtual Bounds LocalBounds => new Bounds(offset, Vector3.zero);
		public Bounds bounds => WorldBounds.Of(transform, LocalBounds);
		public bool OverlapPoint(Vector2 point) { Bounds b = bounds; return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y; }
		public Vector2 ClosestPoint(Vector2 position) => bounds.ClosestPoint(position);
		public bool IsTouching(Collider2D collider) => false;
		public bool IsTouchingLayers(int layerMask = Physics2D.AllLayers) => false;
		public int OverlapCollider(ContactFilter2D contactFilter, Collider2D[] results) => 0;
	}

	public partial class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
		public float edgeRadius { get; set; }
		public bool autoTiling { get; set; }
		protected override Bounds LocalBounds => new Bounds(offset, size);
	}

	public partial class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
		protected override Bounds LocalBounds => new Bounds(offset, Vector2.one * (radius * 2f));
	}

	public enum CapsuleDirection2D { Vertical = 0, Horizontal = 1 }

	public partial class CapsuleCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(0.5f, 1f);
		public CapsuleDirection2D direction { get; set; }
		protected override Bounds LocalBounds => new Bounds(offset, size);
	}

	static class PointBounds
	{
		public static Bounds Of(IEnumerable<Vector2> points, Vector2 offset)
		{
			bool any = false;
			Bounds b = new Bounds(offset, Vector3.zero);
			foreach (Vector2 p in points)
			{
				if (!any) { b = new Bounds(p + offset, Vector3.zero); any = true; }
				else b.Encapsulate(p + offset);
			}
			return b;
		}
	}

	public partial class EdgeCollider2D : Collider2D
	{
		Vector2[] m_Points = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };
		public Vector2[] points { get => (Vector2[])m_Points.Clone(); set => m_Points = (Vector2[])(value ?? new Vector2[0]).Clone(); }
		public int pointCount => m_Points.Length;
		public int edgeCount => Math.Max(0, m_Points.Length - 1);
		public float edgeRadius { get; set; }
		public int GetPoints(List<Vector2> points) { points.Clear(); points.AddRange(m_Points); return m_Points.Length; }
		public bool SetPoints(List<Vector2> points) { m_Points = points.ToArray(); return true; }
		public void Reset() { m_Points = new[] { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) }; }
		protected override Bounds LocalBounds => PointBounds.Of(m_Points, offset);
	}

	public partial class PolygonCollider2D : Collider2D
	{
		List<Vector2[]> m_Paths = new List<Vector2[]> { new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) } };

		// points is path 0.
		public Vector2[] points
		{
			get => m_Paths.Count > 0 ? (Vector2[])m_Paths[0].Clone() : new Vector2[0];
			set { if (m_Paths.Count == 0) m_Paths.Add(null); m_Paths[0] = (Vector2[])(value ?? new Vector2[0]).Clone(); }
		}
		public int pathCount
		{
			get => m_Paths.Count;
			set
			{
				while (m_Paths.Count < value) m_Paths.Add(new Vector2[0]);
				if (m_Paths.Count > value) m_Paths.RemoveRange(value, m_Paths.Count - value);
			}
		}
		public bool autoTiling { get; set; }
		public Vector2[] GetPath(int index) => (Vector2[])m_Paths[index].Clone();
		public int GetPath(int index, List<Vector2> points) { points.Clear(); points.AddRange(m_Paths[index]); return points.Count; }
		public void SetPath(int index, Vector2[] points)
		{
			if (index >= m_Paths.Count) pathCount = index + 1;
			m_Paths[index] = (Vector2[])points.Clone();
		}
		public void SetPath(int index, List<Vector2> points) => SetPath(index, points.ToArray());
		public int GetTotalPointCount()
		{
			int n = 0;
			foreach (Vector2[] p in m_Paths) n += p.Length;
			return n;
		}
		// A regular polygon of the given number of sides, as Unity builds it.
		public void CreatePrimitive(int sides) => CreatePrimitive(sides, Vector2.one, Vector2.zero);
		public void CreatePrimitive(int sides, Vector2 scale) => CreatePrimitive(sides, scale, Vector2.zero);
		public void CreatePrimitive(int sides, Vector2 scale, Vector2 offset)
		{
			if (sides < 3) return;
			Vector2[] p = new Vector2[sides];
			for (int i = 0; i < sides; i++)
			{
				float a = Mathf.PI * 2f * i / sides;
				p[i] = new Vector2(Mathf.Sin(a) * 0.5f * scale.x, Mathf.Cos(a) * 0.5f * scale.y) + offset;
			}
			m_Paths = new List<Vector2[]> { p };
		}
		protected override Bounds LocalBounds
		{
			get
			{
				var all = new List<Vector2>();
				foreach (Vector2[] p in m_Paths) all.AddRange(p);
				return PointBounds.Of(all, offset);
			}
		}
	}

	public partial struct ContactPoint2D
	{
		public Vector2 point { get; set; }
		public Vector2 normal { get; set; }
		public Vector2 relativeVelocity { get; set; }
		public float separation { get; set; }
		public float normalImpulse { get; set; }
		public float tangentImpulse { get; set; }
		public Collider2D collider { get; set; }
		public Collider2D otherCollider { get; set; }
		public Rigidbody2D rigidbody => collider != null ? collider.attachedRigidbody : null;
		public Rigidbody2D otherRigidbody => otherCollider != null ? otherCollider.attachedRigidbody : null;
		public bool enabled { get; set; }
	}

	// Settable for tests; unset members follow from the others as in Unity.
	public partial class Collision2D
	{
		GameObject m_GameObject;
		Rigidbody2D m_Rigidbody;
		ContactPoint2D[] m_Contacts = new ContactPoint2D[0];
		public Collider2D collider { get; set; }
		public Collider2D otherCollider { get; set; }
		public Rigidbody2D rigidbody { get => m_Rigidbody != null ? m_Rigidbody : collider != null ? collider.attachedRigidbody : null; set => m_Rigidbody = value; }
		public Rigidbody2D otherRigidbody { get; set; }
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
		public Transform transform { get { GameObject go = gameObject; return go != null ? go.transform : null; } }
		public Vector2 relativeVelocity { get; set; }
		public bool enabled { get; set; } = true;
		public ContactPoint2D[] contacts { get => m_Contacts; set => m_Contacts = value ?? new ContactPoint2D[0]; }
		public int contactCount => m_Contacts.Length;
		public ContactPoint2D GetContact(int index) => m_Contacts[index];
		public int GetContacts(ContactPoint2D[] contacts)
		{
			int n = Math.Min(contacts.Length, m_Contacts.Length);
			Array.Copy(m_Contacts, contacts, n);
			return n;
		}
	}

	public partial struct RaycastHit2D
	{
		public Vector2 centroid { get; set; }
		public Vector2 point { get; set; }
		public Vector2 normal { get; set; }
		public float distance { get; set; }
		public float fraction { get; set; }
		public Collider2D collider { get; set; }
		public Rigidbody2D rigidbody => collider != null ? collider.attachedRigidbody : null;
		public Transform transform
		{
			get
			{
				Rigidbody2D rb = rigidbody;
				if (rb != null) return rb.transform;
				return collider != null ? collider.transform : null;
			}
		}
		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public partial struct ContactFilter2D
	{
		public bool useTriggers, useLayerMask, useDepth, useOutsideDepth, useNormalAngle, useOutsideNormalAngle;
		public LayerMask layerMask;
		public float minDepth, maxDepth, minNormalAngle, maxNormalAngle;
		public ContactFilter2D NoFilter() { this = new ContactFilter2D { useTriggers = true, layerMask = -1 }; return this; }
		public void SetLayerMask(LayerMask layerMask) { this.layerMask = layerMask; useLayerMask = true; }
		public void ClearLayerMask() { useLayerMask = false; }
	}

	public static partial class Physics2D
	{
		public const int IgnoreRaycastLayer = 4;
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;
		const float Inf = float.PositiveInfinity;

		public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);
		public static bool queriesHitTriggers { get; set; } = true;
		public static bool queriesStartInColliders { get; set; } = true;
		public static float defaultContactOffset { get; set; } = 0.01f;
		public static bool autoSyncTransforms { get; set; }

		static readonly HashSet<(Collider2D, Collider2D)> ignoredPairs = new HashSet<(Collider2D, Collider2D)>();
		static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Inf, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => default;
		public static int Raycast(Vector2 origin, Vector2 direction, ContactFilter2D contactFilter, RaycastHit2D[] results, float distance = Inf) => 0;
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = Inf, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => new RaycastHit2D[0];
		public static int RaycastNonAlloc(Vector2 origin, Vector2 direction, RaycastHit2D[] results, float distance = Inf, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => 0;
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => default;
		public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance = Inf, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => default;
		public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance = Inf, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => new RaycastHit2D[0];
		public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance = Inf, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => default;
		public static RaycastHit2D GetRayIntersection(Ray ray, float distance = Inf, int layerMask = DefaultRaycastLayers) => default;
		public static RaycastHit2D[] GetRayIntersectionAll(Ray ray, float distance = Inf, int layerMask = DefaultRaycastLayers) => new RaycastHit2D[0];
		public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => null;
		public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => new Collider2D[0];
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => null;
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => new Collider2D[0];
		public static int OverlapCircleNonAlloc(Vector2 point, float radius, Collider2D[] results, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => 0;
		public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => null;
		public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => new Collider2D[0];
		public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask = DefaultRaycastLayers, float minDepth = float.NegativeInfinity, float maxDepth = float.PositiveInfinity) => null;

		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
		{
			if (ignore) { ignoredPairs.Add((collider1, collider2)); ignoredPairs.Add((collider2, collider1)); }
			else { ignoredPairs.Remove((collider1, collider2)); ignoredPairs.Remove((collider2, collider1)); }
		}
		public static bool GetIgnoreCollision(Collider2D collider1, Collider2D collider2) => ignoredPairs.Contains((collider1, collider2));
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			var pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore) ignoredLayers.Add(pair); else ignoredLayers.Remove(pair);
		}
		public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignoredLayers.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		public static bool Simulate(float step) => false;
		public static void SyncTransforms() { }
	}
}
