// Stand-in for the Unity engine (UnityEngine 2D physics): plain state, no simulation; queries find nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{

	public partial class Collider2D : Behaviour
	{
	}

	public partial class PolygonCollider2D : Collider2D
	{
		List<Vector2[]> m_Paths = new List<Vector2[]> { new[] { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) } };

		public Vector2[] points
		{
			get => m_Paths.Count > 0 ? (Vector2[])m_Paths[0].Clone() : new Vector2[0];
			set { if (m_Paths.Count == 0) m_Paths.Add(null); m_Paths[0] = (Vector2[])(value ?? new Vector2[0]).Clone(); }
		}
	}
}
