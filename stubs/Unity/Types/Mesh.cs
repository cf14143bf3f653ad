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
		public float weight0, weight1, weight2, weight3;
		public int boneIndex0, boneIndex1, boneIndex2, boneIndex3;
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
		public bool isReadable => true;
		public Bounds bounds { get; set; }
		public int vertexCount => m_Vertices.Length;
		public int blendShapeCount => 0;
		public int subMeshCount
		{
			get => m_SubMeshes.Count;
			set
			{
				while (m_SubMeshes.Count < value) { m_SubMeshes.Add(new int[0]); m_Topologies.Add(MeshTopology.Triangles); }
				if (value >= 0 && m_SubMeshes.Count > value) { m_SubMeshes.RemoveRange(value, m_SubMeshes.Count - value); m_Topologies.RemoveRange(value, m_Topologies.Count - value); }
			}
		}

		static T[] Copy<T>(T[] a) => a == null ? new T[0] : (T[])a.Clone();
		public Vector3[] vertices { get => Copy(m_Vertices); set => m_Vertices = Copy(value); }
		public Vector3[] normals { get => Copy(m_Normals); set => m_Normals = Copy(value); }
		public Vector4[] tangents { get => Copy(m_Tangents); set => m_Tangents = Copy(value); }
		public Color[] colors { get => Copy(m_Colors); set => m_Colors = Copy(value); }
		public Color32[] colors32
		{
			get { var r = new Color32[m_Colors.Length]; for (int i = 0; i < r.Length; i++) r[i] = m_Colors[i]; return r; }
			set { var c = new Color[value?.Length ?? 0]; for (int i = 0; i < c.Length; i++) c[i] = value[i]; m_Colors = c; }
		}
		public Vector2[] uv { get => Copy(m_UV[0]); set => m_UV[0] = Copy(value); }
		public Vector2[] uv2 { get => Copy(m_UV[1]); set => m_UV[1] = Copy(value); }
		public Vector2[] uv3 { get => Copy(m_UV[2]); set => m_UV[2] = Copy(value); }
		public Vector2[] uv4 { get => Copy(m_UV[3]); set => m_UV[3] = Copy(value); }
		public BoneWeight[] boneWeights { get => Copy(m_BoneWeights); set => m_BoneWeights = Copy(value); }
		public Matrix4x4[] bindposes { get => Copy(m_Bindposes); set => m_Bindposes = Copy(value); }

		// All submeshes' triangles; setting them makes one submesh and recalculates the bounds, as in Unity.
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

		public void Clear() => Clear(true);
		public void Clear(bool keepVertexLayout)
		{
			m_Vertices = new Vector3[0]; m_Normals = new Vector3[0]; m_Tangents = new Vector4[0]; m_Colors = new Color[0];
			for (int i = 0; i < m_UV.Length; i++) m_UV[i] = new Vector2[0];
			m_SubMeshes = new List<int[]> { new int[0] };
			m_Topologies = new List<MeshTopology> { MeshTopology.Triangles };
			m_BoneWeights = new BoneWeight[0];
			bounds = default;
		}

		public void SetVertices(List<Vector3> inVertices) => m_Vertices = inVertices.ToArray();
		public void SetVertices(Vector3[] inVertices) => m_Vertices = Copy(inVertices);
		public void GetVertices(List<Vector3> vertices) { vertices.Clear(); vertices.AddRange(m_Vertices); }
		public void SetNormals(List<Vector3> inNormals) => m_Normals = inNormals.ToArray();
		public void SetNormals(Vector3[] inNormals) => m_Normals = Copy(inNormals);
		public void GetNormals(List<Vector3> normals) { normals.Clear(); normals.AddRange(m_Normals); }
		public void SetTangents(List<Vector4> inTangents) => m_Tangents = inTangents.ToArray();
		public void SetTangents(Vector4[] inTangents) => m_Tangents = Copy(inTangents);
		public void GetTangents(List<Vector4> tangents) { tangents.Clear(); tangents.AddRange(m_Tangents); }
		public void SetColors(List<Color> inColors) => m_Colors = inColors.ToArray();
		public void SetColors(Color[] inColors) => m_Colors = Copy(inColors);
		public void SetColors(List<Color32> inColors) => colors32 = inColors.ToArray();
		public void GetColors(List<Color> colors) { colors.Clear(); colors.AddRange(m_Colors); }
		public void SetUVs(int channel, List<Vector2> uvs) => m_UV[channel] = uvs.ToArray();
		public void SetUVs(int channel, Vector2[] uvs) => m_UV[channel] = Copy(uvs);
		public void GetUVs(int channel, List<Vector2> uvs) { uvs.Clear(); uvs.AddRange(m_UV[channel]); }

		public void SetTriangles(int[] triangles, int submesh) => SetTriangles(triangles, submesh, true, 0);
		public void SetTriangles(int[] triangles, int submesh, bool calculateBounds, int baseVertex = 0) => SetIndices(triangles, MeshTopology.Triangles, submesh, calculateBounds, baseVertex);
		public void SetTriangles(List<int> triangles, int submesh) => SetTriangles(triangles.ToArray(), submesh, true, 0);
		public void SetTriangles(List<int> triangles, int submesh, bool calculateBounds, int baseVertex = 0) => SetTriangles(triangles.ToArray(), submesh, calculateBounds, baseVertex);
		public int[] GetTriangles(int submesh) => m_Topologies[submesh] == MeshTopology.Triangles ? Copy(m_SubMeshes[submesh]) : new int[0];
		public void GetTriangles(List<int> triangles, int submesh) { triangles.Clear(); triangles.AddRange(GetTriangles(submesh)); }
		public void SetIndices(int[] indices, MeshTopology topology, int submesh, bool calculateBounds = true, int baseVertex = 0)
		{
			if (submesh < 0 || submesh >= m_SubMeshes.Count) throw new IndexOutOfRangeException("Mesh.SetIndices: submesh index out of bounds.");
			int[] idx = new int[indices.Length];
			for (int i = 0; i < idx.Length; i++) idx[i] = indices[i] + baseVertex;
			m_SubMeshes[submesh] = idx;
			m_Topologies[submesh] = topology;
			if (calculateBounds) RecalculateBounds();
		}
		public void SetIndices(List<int> indices, MeshTopology topology, int submesh, bool calculateBounds = true, int baseVertex = 0) => SetIndices(indices.ToArray(), topology, submesh, calculateBounds, baseVertex);
		public int[] GetIndices(int submesh) => Copy(m_SubMeshes[submesh]);
		public MeshTopology GetTopology(int submesh) => m_Topologies[submesh];

		public void RecalculateBounds()
		{
			if (m_Vertices.Length == 0) { bounds = default; return; }
			Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
			foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
			bounds = b;
		}

		// Area-weighted average of the face normals at each vertex.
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

		// Tangents along +u of the uv map (w = handedness); without uvs or normals, (1, 0, 0, 1).
		public void RecalculateTangents()
		{
			int count = m_Vertices.Length;
			Vector4[] result = new Vector4[count];
			Vector2[] uv0 = m_UV[0];
			if (uv0.Length != count || m_Normals.Length != count)
			{
				for (int i = 0; i < count; i++) result[i] = new Vector4(1f, 0f, 0f, 1f);
				m_Tangents = result;
				return;
			}
			Vector3[] tan = new Vector3[count], bit = new Vector3[count];
			int[] tris = triangles;
			for (int i = 0; i + 2 < tris.Length; i += 3)
			{
				int a = tris[i], b = tris[i + 1], c = tris[i + 2];
				Vector3 e1 = m_Vertices[b] - m_Vertices[a], e2 = m_Vertices[c] - m_Vertices[a];
				Vector2 d1 = uv0[b] - uv0[a], d2 = uv0[c] - uv0[a];
				float r = d1.x * d2.y - d2.x * d1.y;
				if (Math.Abs(r) < 1e-12f) continue;
				r = 1f / r;
				Vector3 s = (e1 * d2.y - e2 * d1.y) * r, t = (e2 * d1.x - e1 * d2.x) * r;
				tan[a] += s; tan[b] += s; tan[c] += s;
				bit[a] += t; bit[b] += t; bit[c] += t;
			}
			for (int i = 0; i < count; i++)
			{
				Vector3 nrm = m_Normals[i];
				Vector3 t = (tan[i] - nrm * Vector3.Dot(nrm, tan[i])).normalized;
				if (t.sqrMagnitude == 0f) t = Vector3.right;
				float w = Vector3.Dot(Vector3.Cross(nrm, t), bit[i]) < 0f ? -1f : 1f;
				result[i] = new Vector4(t.x, t.y, t.z, w);
			}
			m_Tangents = result;
		}

		public void MarkDynamic() { }
		public void Optimize() { }
		public void OptimizeIndexBuffers() { }
		public void OptimizeReorderVertexBuffer() { }
		public void UploadMeshData(bool markNoLongerReadable) { }
		public void ClearBlendShapes() { }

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

		public void CombineMeshes(CombineInstance[] combine) => CombineMeshes(combine, true, true);
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices = true)
		{
			var verts = new List<Vector3>();
			var subs = new List<int[]>();
			var merged = new List<int>();
			foreach (CombineInstance ci in combine)
			{
				if (ci.mesh == null) continue;
				int baseIndex = verts.Count;
				foreach (Vector3 v in ci.mesh.m_Vertices) verts.Add(useMatrices ? ci.transform.MultiplyPoint3x4(v) : v);
				int[] t = ci.mesh.GetIndices(Math.Min(ci.subMeshIndex, ci.mesh.subMeshCount - 1));
				int[] shifted = new int[t.Length];
				for (int i = 0; i < t.Length; i++) shifted[i] = t[i] + baseIndex;
				if (mergeSubMeshes) merged.AddRange(shifted); else subs.Add(shifted);
			}
			Clear();
			m_Vertices = verts.ToArray();
			m_SubMeshes = mergeSubMeshes ? new List<int[]> { merged.ToArray() } : subs;
			m_Topologies = new List<MeshTopology>();
			foreach (int[] _ in m_SubMeshes) m_Topologies.Add(MeshTopology.Triangles);
			RecalculateBounds();
		}
	}

	public partial struct CombineInstance
	{
		public Mesh mesh { get; set; }
		public int subMeshIndex { get; set; }
		public Matrix4x4 transform { get; set; }
	}

	public partial class MeshFilter : Component
	{
		Mesh m_Mesh;
		// Instance id of the filter that owns the copy (a clone made by Instantiate makes its own).
		int m_InstancedBy;
		public Mesh sharedMesh { get => m_Mesh; set { m_Mesh = value; m_InstancedBy = 0; } }
		// Reading mesh gives this filter its own copy (or a new empty mesh), as in Unity.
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
