// Stand-in for the Unity engine (UnityEngine colliders): plain fields; bounds are the shape's box in world space.
using System;

namespace UnityEngine
{
	public partial class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

		protected virtual Bounds LocalBounds => new Bounds(Vector3.zero, Vector3.zero);

		/// <summary>
		/// This is computed even for a disabled collider; Unity gives empty bounds when the
		/// collider is disabled or its object inactive.
		/// </summary>
		public Bounds bounds => WorldBounds.Of(transform, LocalBounds);
	}

	static class WorldBounds
	{
		public static Bounds Of(Transform t, Bounds local)
		{
			if (t == null) return local;
			Vector3 lo = local.min, hi = local.max;
			Bounds world = new Bounds(t.TransformPoint(lo), Vector3.zero);
			for (int i = 1; i < 8; i++)
				world.Encapsulate(t.TransformPoint(new Vector3((i & 1) != 0 ? hi.x : lo.x, (i & 2) != 0 ? hi.y : lo.y, (i & 4) != 0 ? hi.z : lo.z)));
			return world;
		}
	}

	public partial class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		protected override Bounds LocalBounds => new Bounds(center, size);
	}

	public partial class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		protected override Bounds LocalBounds => new Bounds(center, Vector3.one * (radius * 2f));
	}

	public partial class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;
		protected override Bounds LocalBounds
		{
			get
			{
				Vector3 size = Vector3.one * (radius * 2f);
				size[direction] = Math.Max(height, radius * 2f);
				return new Bounds(center, size);
			}
		}
	}
}
