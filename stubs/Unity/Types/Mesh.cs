// Stand-in for the Unity engine (UnityEngine.Mesh, MeshFilter): vertex data in memory, bounds and normals computed; no GPU.
namespace UnityEngine
{
	public partial class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0], m_Normals = new Vector3[0];
		int[] m_Triangles = new int[0];

		public Mesh() { name = ""; }

		public Bounds bounds { get; set; }

		static T[] Copy<T>(T[] a) => a == null ? new T[0] : (T[])a.Clone();
		public Vector3[] vertices { get => Copy(m_Vertices); set => m_Vertices = Copy(value); }
		public int[] triangles { get => Copy(m_Triangles); set { m_Triangles = Copy(value); RecalculateBounds(); } }

		public void RecalculateBounds()
		{
			if (m_Vertices.Length == 0) { bounds = default; return; }
			Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
			foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
			bounds = b;
		}

		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[m_Vertices.Length];
			for (int i = 0; i + 2 < m_Triangles.Length; i += 3)
			{
				int a = m_Triangles[i], b = m_Triangles[i + 1], c = m_Triangles[i + 2];
				Vector3 face = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
				n[a] += face; n[b] += face; n[c] += face;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			m_Normals = n;
		}

		internal void CopyFrom(Mesh other) { m_Vertices = Copy(other.m_Vertices); m_Normals = Copy(other.m_Normals); m_Triangles = Copy(other.m_Triangles); bounds = other.bounds; }
	}

	public partial class MeshFilter : Component
	{
		Mesh m_Mesh;
		int m_InstancedBy;
		public Mesh sharedMesh { get => m_Mesh; set { m_Mesh = value; m_InstancedBy = 0; } }
		public Mesh mesh
		{
			get
			{
				if (m_InstancedBy != GetInstanceID() || m_Mesh == null)
				{
					Mesh copy = new Mesh();
					if (m_Mesh != null) { copy.CopyFrom(m_Mesh); copy.name = m_Mesh.name + " Instance"; }
					m_Mesh = copy;
					m_InstancedBy = GetInstanceID();
				}
				return m_Mesh;
			}
			set { m_Mesh = value; m_InstancedBy = GetInstanceID(); }
		}
	}
}
