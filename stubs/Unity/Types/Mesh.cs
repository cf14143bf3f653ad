// Stand-in for the Unity engine (UnityEngine.Mesh, MeshFilter): vertex data in memory, bounds and normals computed; no GPU.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
	public enum IndexFormat { UInt16 = 0, UInt32 = 1 }
}

namespace UnityEngine
{
	public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

	public partial struct BoneWeight
	{
	}

	public partial class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0], m_Normals = new Vector3[0];
		Vector4[] m_Tangents = new Vector4[0];
		Color[] m_Colors = new Color[0];
		readonly Vector2[][] m_UV = { new Vector2[0], new Vector2[0], new Vector2[0], new Vector2[0], new Vector2[0], new Vector2[0], new Vector2[0], new Vector2[0] };
		List<int[]> m_SubMeshes = new List<int[]> { new int[0] };
		List<MeshTopology> m_Topologies = new List<MeshTopology> { MeshTopology.Triangles };
		BoneWeight[] m_BoneWeights = new BoneWeight[0];
		Matrix4x4[] m_Bindposes = new Matrix4x4[0];

		public Mesh() { name = ""; }

		public IndexFormat indexFormat { get; set; }
		public Bounds bounds { get; set; }

		static T[] Copy<T>(T[] a) => a == null ? new T[0] : (T[])a.Clone();
		public Vector3[] vertices { get => Copy(m_Vertices); set => m_Vertices = Copy(value); }

		public int[] triangles
		{
			get
			{
				var all = new List<int>();
				for (int i = 0; i < m_SubMeshes.Count; i++) if (m_Topologies[i] == MeshTopology.Triangles) all.AddRange(m_SubMeshes[i]);
				return all.ToArray();
			}
			set
			{
				m_SubMeshes = new List<int[]> { Copy(value) };
				m_Topologies = new List<MeshTopology> { MeshTopology.Triangles };
				RecalculateBounds();
			}
		}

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
			int[] tris = triangles;
			for (int i = 0; i + 2 < tris.Length; i += 3)
			{
				int a = tris[i], b = tris[i + 1], c = tris[i + 2];
				Vector3 face = Vector3.Cross(m_Vertices[b] - m_Vertices[a], m_Vertices[c] - m_Vertices[a]);
				n[a] += face; n[b] += face; n[c] += face;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			m_Normals = n;
		}

		internal void CopyFrom(Mesh other)
		{
			m_Vertices = Copy(other.m_Vertices); m_Normals = Copy(other.m_Normals); m_Tangents = Copy(other.m_Tangents); m_Colors = Copy(other.m_Colors);
			for (int i = 0; i < m_UV.Length; i++) m_UV[i] = Copy(other.m_UV[i]);
			m_SubMeshes = new List<int[]>();
			foreach (int[] s in other.m_SubMeshes) m_SubMeshes.Add(Copy(s));
			m_Topologies = new List<MeshTopology>(other.m_Topologies);
			m_BoneWeights = Copy(other.m_BoneWeights); m_Bindposes = Copy(other.m_Bindposes);
			bounds = other.bounds; indexFormat = other.indexFormat;
		}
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
