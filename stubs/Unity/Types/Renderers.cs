// Stand-in for the Unity engine (UnityEngine renderers): plain state, no rendering.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
	public partial class Renderer : Component
	{
		Material[] m_SharedMaterials = new Material[0];
		int m_MaterialsInstancedBy;
		Bounds? m_Bounds, m_LocalBounds;

		public bool enabled { get; set; } = true;
		public bool forceRenderingOff { get; set; }
		public int sortingOrder { get; set; }

		public Vector3 boundsSize { get; set; } = Vector3.zero;
		protected virtual Bounds DefaultLocalBounds => new Bounds(Vector3.zero, boundsSize);
		public Bounds localBounds { get => m_LocalBounds ?? DefaultLocalBounds; set => m_LocalBounds = value; }
		public Bounds bounds { get => m_Bounds ?? WorldBounds.Of(transform, localBounds); set => m_Bounds = value; }

		public Material sharedMaterial
		{
			get => m_SharedMaterials.Length > 0 ? m_SharedMaterials[0] : null;
			set
			{
				if (m_SharedMaterials.Length == 0) m_SharedMaterials = new Material[1];
				else m_SharedMaterials = (Material[])m_SharedMaterials.Clone();
				m_SharedMaterials[0] = value;
				m_MaterialsInstancedBy = 0;
			}
		}
		public Material material
		{
			get { InstanceMaterials(); return sharedMaterial; }
			set => sharedMaterial = value;
		}
		void InstanceMaterials()
		{
			if (m_MaterialsInstancedBy == GetInstanceID()) return;
			Material[] copies = new Material[m_SharedMaterials.Length];
			for (int i = 0; i < copies.Length; i++)
			{
				Material m = m_SharedMaterials[i];
				copies[i] = m == null ? null : new Material(m) { name = m.name + " (Instance)" };
			}
			m_SharedMaterials = copies;
			m_MaterialsInstancedBy = GetInstanceID();
		}
	}

	public partial class MeshRenderer : Renderer
	{
		protected override Bounds DefaultLocalBounds
		{
			get
			{
				MeshFilter f = GetComponent<MeshFilter>();
				return f != null && f.sharedMesh != null ? f.sharedMesh.bounds : base.DefaultLocalBounds;
			}
		}
	}

	public enum SpriteDrawMode { Simple = 0, Sliced = 1, Tiled = 2 }

	public partial class SpriteRenderer : Renderer
	{
		Vector2? m_Size;
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
		public SpriteDrawMode drawMode { get; set; }
		public Vector2 size
		{
			get => m_Size ?? (sprite != null ? (Vector2)sprite.bounds.size : Vector2.zero);
			set => m_Size = value;
		}
		protected override Bounds DefaultLocalBounds
		{
			get
			{
				if (sprite == null) return base.DefaultLocalBounds;
				if (drawMode == SpriteDrawMode.Simple)
				{
					Bounds b = sprite.bounds;
					Vector3 c = b.center;
					if (flipX) c.x = -c.x;
					if (flipY) c.y = -c.y;
					return new Bounds(c, b.size);
				}
				return new Bounds(Vector3.zero, size);
			}
		}
	}

	public partial class LineRenderer : Renderer
	{
		Vector3[] m_Positions = { Vector3.zero, new Vector3(0f, 0f, 1f) };
		protected override Bounds DefaultLocalBounds
		{
			get
			{
				if (m_Positions.Length == 0) return base.DefaultLocalBounds;
				Bounds b = new Bounds(m_Positions[0], Vector3.zero);
				foreach (Vector3 p in m_Positions) b.Encapsulate(p);
				return b;
			}
		}
	}

	public partial class Material : Object
	{
		Dictionary<string, object> m_Props = new Dictionary<string, object>();
		HashSet<string> m_Keywords = new HashSet<string>();
		int m_RenderQueue = -1;

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source) { CopyPropertiesFromMaterial(source); name = source != null ? source.name : ""; }

		public Shader shader { get; set; }
		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }

		T Get<T>(string name, T fallback) => m_Props.TryGetValue(name, out object v) && v is T t ? t : fallback;
		public void SetTextureOffset(string name, Vector2 value) => m_Props[name + "_ST.offset"] = value;
		public Vector2 GetTextureOffset(string name) => Get(name + "_ST.offset", Vector2.zero);

		public void CopyPropertiesFromMaterial(Material mat)
		{
			if (mat == null) return;
			shader = mat.shader;
			m_Props = new Dictionary<string, object>(mat.m_Props);
			m_Keywords = new HashSet<string>(mat.m_Keywords);
			m_RenderQueue = mat.m_RenderQueue;
		}
	}

	public partial class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		Shader() { }
		public static Shader Find(string name)
		{
			if (name == null) return null;
			if (!s_Shaders.TryGetValue(name, out Shader s)) s_Shaders[name] = s = new Shader { name = name };
			return s;
		}
	}
}
