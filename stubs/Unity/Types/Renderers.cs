// Stand-in for the Unity engine (UnityEngine renderers): plain state, no rendering.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Renderer : Component
	{
		Material m_SharedMaterial;
		int m_MaterialsInstancedBy;

		public bool enabled { get; set; } = true;
		public bool forceRenderingOff { get; set; }
		public int sortingOrder { get; set; }

		protected virtual Bounds DefaultLocalBounds => default;
		public Bounds bounds => WorldBounds.Of(transform, DefaultLocalBounds);

		public Material sharedMaterial { get => m_SharedMaterial; set { m_SharedMaterial = value; m_MaterialsInstancedBy = 0; } }
		public Material material
		{
			get
			{
				if (m_MaterialsInstancedBy != GetInstanceID() && m_SharedMaterial != null) m_SharedMaterial = new Material(m_SharedMaterial) { name = m_SharedMaterial.name + " (Instance)" };
				m_MaterialsInstancedBy = GetInstanceID();
				return m_SharedMaterial;
			}
			set => sharedMaterial = value;
		}
	}

	public partial class MeshRenderer : Renderer
	{
		protected override Bounds DefaultLocalBounds
		{
			get
			{
				MeshFilter f = GetComponent<MeshFilter>();
				return f != null && f.sharedMesh != null ? f.sharedMesh.bounds : default;
			}
		}
	}

	public partial class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		protected override Bounds DefaultLocalBounds => sprite == null ? default : sprite.bounds;
	}

	public partial class LineRenderer : Renderer
	{
		/// <summary>
		/// These local bounds are fixed in this stub and ignore the line's positions, while Unity's
		/// LineRenderer bounds enclose its actual points.
		/// </summary>
		protected override Bounds DefaultLocalBounds => new Bounds(new Vector3(0f, 0f, 0.5f), new Vector3(0f, 0f, 1f));
	}

	public partial class Material : Object
	{
		Dictionary<string, object> m_Props = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source) { shader = source.shader; m_Props = new Dictionary<string, object>(source.m_Props); name = source.name; }

		public Shader shader { get; set; }
		public Vector2 mainTextureOffset { get => m_Props.TryGetValue("_MainTex_ST.offset", out object v) && v is Vector2 t ? t : Vector2.zero; set => m_Props["_MainTex_ST.offset"] = value; }
	}

	public partial class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		Shader() { }
		public static Shader Find(string name)
		{
			// Any non-null name yields a shader in this stub: it is created on the first request
			// and cached after that. Unity's Shader.Find instead returns null when no shader of
			// that name is loaded.
			if (name == null) return null;
			if (!s_Shaders.TryGetValue(name, out Shader s)) s_Shaders[name] = s = new Shader { name = name };
			return s;
		}
	}
}
