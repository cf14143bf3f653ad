// Stand-in for the Unity engine (UnityEngine 2D physics): plain state, no simulation; queries find nothing.

namespace UnityEngine
{
	public partial class Collider2D : Behaviour { }

	public partial class PolygonCollider2D : Collider2D
	{
		Vector2[] m_Points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
		public Vector2[] points { get => (Vector2[])m_Points.Clone(); set => m_Points = (Vector2[])(value ?? new Vector2[0]).Clone(); }
	}
}
