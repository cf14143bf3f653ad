// Stand-in for the Unity engine (UnityEngine renderers): plain state, no rendering.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
	public enum LightProbeUsage { Off = 0, BlendProbes = 1, UseProxyVolume = 2, CustomProvided = 4 }
	public enum ReflectionProbeUsage { Off = 0, BlendProbes = 1, BlendProbesAndSkybox = 2, Simple = 3 }
	public partial class SortingGroup : Behaviour
	{
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get; set; }
		public int sortingOrder { get; set; }
	}
}

namespace UnityEngine
{
	public partial class Renderer : Component
	{
		Material[] m_SharedMaterials = new Material[0];
		// Instance id of the renderer that made the copies (a clone made by Instantiate makes its own).
		int m_MaterialsInstancedBy;
		Bounds? m_Bounds, m_LocalBounds;
		bool? m_IsVisible;

		public bool enabled { get; set; } = true;
		public bool forceRenderingOff { get; set; }
		public int sortingOrder { get; set; }
		public int sortingLayerID { get => SortingLayer.NameToID(sortingLayerName); set => sortingLayerName = SortingLayer.IDToName(value); }
		public string sortingLayerName { get; set; } = "Default";
		public int rendererPriority { get; set; }
		public uint renderingLayerMask { get; set; } = 1;
		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
		public bool receiveShadows { get; set; } = true;
		public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
		public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
		public bool allowOcclusionWhenDynamic { get; set; } = true;
		public bool isPartOfStaticBatch => false;
		public int lightmapIndex { get; set; } = -1;
		public Matrix4x4 localToWorldMatrix => transform.localToWorldMatrix;
		public Matrix4x4 worldToLocalMatrix => transform.worldToLocalMatrix;
		// Enabled on an active object and not forced off, unless a test sets it.
		public bool isVisible
		{
			get => m_IsVisible ?? (enabled && !forceRenderingOff && gameObject != null && gameObject.activeInHierarchy);
			set => m_IsVisible = value;
		}

		// Size of the default local bounds of a plain renderer (settable for scene builders and tests).
		public Vector3 boundsSize { get; set; } = Vector3.zero;
		protected virtual Bounds DefaultLocalBounds => new Bounds(Vector3.zero, boundsSize);
		public Bounds localBounds { get => m_LocalBounds ?? DefaultLocalBounds; set => m_LocalBounds = value; }
		public void ResetLocalBounds() { m_LocalBounds = null; }
		// The world box of localBounds under the transform, unless set.
		public Bounds bounds { get => m_Bounds ?? WorldBounds.Of(transform, localBounds); set => m_Bounds = value; }
		public void ResetBounds() { m_Bounds = null; }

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
		public Material[] sharedMaterials
		{
			get => (Material[])m_SharedMaterials.Clone();
			set { m_SharedMaterials = (Material[])(value ?? new Material[0]).Clone(); m_MaterialsInstancedBy = 0; }
		}
		// Reading material(s) gives this renderer its own copies, as in Unity.
		public Material material
		{
			get { InstanceMaterials(); return sharedMaterial; }
			set => sharedMaterial = value;
		}
		public Material[] materials
		{
			get { InstanceMaterials(); return sharedMaterials; }
			set => sharedMaterials = value;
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
		public void GetMaterials(List<Material> m) { m.Clear(); m.AddRange(materials); }
		public void GetSharedMaterials(List<Material> m) { m.Clear(); m.AddRange(m_SharedMaterials); }
		public bool HasPropertyBlock() => m_Block != null;

		MaterialPropertyBlock m_Block;
		public void SetPropertyBlock(MaterialPropertyBlock properties) { m_Block = properties == null ? null : properties.Copy(); }
		public void SetPropertyBlock(MaterialPropertyBlock properties, int materialIndex) => SetPropertyBlock(properties);
		public void GetPropertyBlock(MaterialPropertyBlock dest)
		{
			if (dest == null) return;
			dest.Clear();
			if (m_Block != null) dest.CopyFrom(m_Block);
		}
		public void GetPropertyBlock(MaterialPropertyBlock dest, int materialIndex) => GetPropertyBlock(dest);
	}

	public partial class MeshRenderer : Renderer
	{
		public Mesh additionalVertexStreams { get; set; }
		public int subMeshStartIndex => 0;
		protected override Bounds DefaultLocalBounds
		{
			get
			{
				MeshFilter f = GetComponent<MeshFilter>();
				return f != null && f.sharedMesh != null ? f.sharedMesh.bounds : base.DefaultLocalBounds;
			}
		}
	}

	public enum SkinQuality { Auto = 0, Bone1 = 1, Bone2 = 2, Bone4 = 4 }

	public partial class SkinnedMeshRenderer : Renderer
	{
		readonly Dictionary<int, float> m_BlendShapeWeights = new Dictionary<int, float>();
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
		public Transform rootBone { get; set; }
		public SkinQuality quality { get; set; }
		public bool updateWhenOffscreen { get; set; }
		public bool skinnedMotionVectors { get; set; } = true;
		public float GetBlendShapeWeight(int index) => m_BlendShapeWeights.TryGetValue(index, out float w) ? w : 0f;
		public void SetBlendShapeWeight(int index, float value) { m_BlendShapeWeights[index] = value; }
		public void BakeMesh(Mesh mesh) { if (mesh != null && sharedMesh != null) mesh.CopyFrom(sharedMesh); }
		public void BakeMesh(Mesh mesh, bool useScale) => BakeMesh(mesh);
		protected override Bounds DefaultLocalBounds => sharedMesh != null ? sharedMesh.bounds : base.DefaultLocalBounds;
	}

	public enum SpriteDrawMode { Simple = 0, Sliced = 1, Tiled = 2 }
	public enum SpriteTileMode { Continuous = 0, Adaptive = 1 }
	public enum SpriteMaskInteraction { None = 0, VisibleInsideMask = 1, VisibleOutsideMask = 2 }
	public enum SpriteSortPoint { Center = 0, Pivot = 1 }

	public partial class SpriteRenderer : Renderer
	{
		Vector2? m_Size;
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
		public SpriteDrawMode drawMode { get; set; }
		public SpriteTileMode tileMode { get; set; }
		public float adaptiveModeThreshold { get; set; } = 0.5f;
		public SpriteMaskInteraction maskInteraction { get; set; }
		public SpriteSortPoint spriteSortPoint { get; set; }
		// The sprite's size until set (used by the sliced and tiled draw modes).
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

	public enum LineAlignment { View = 0, TransformZ = 1 }
	public enum LineTextureMode { Stretch = 0, Tile = 1, DistributePerSegment = 2, RepeatPerSegment = 3 }

	public partial class LineRenderer : Renderer
	{
		Vector3[] m_Positions = { Vector3.zero, new Vector3(0f, 0f, 1f) };

		public int positionCount
		{
			get => m_Positions.Length;
			set { Vector3[] p = new Vector3[Math.Max(0, value)]; Array.Copy(m_Positions, p, Math.Min(p.Length, m_Positions.Length)); m_Positions = p; }
		}
		public void SetPosition(int index, Vector3 position)
		{
			Vector3[] p = (Vector3[])m_Positions.Clone();
			p[index] = position;
			m_Positions = p;
		}
		public Vector3 GetPosition(int index) => m_Positions[index];
		public void SetPositions(Vector3[] positions) { m_Positions = (Vector3[])(positions ?? new Vector3[0]).Clone(); }
		public int GetPositions(Vector3[] positions)
		{
			int n = Math.Min(positions.Length, m_Positions.Length);
			Array.Copy(m_Positions, positions, n);
			return n;
		}
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public float widthMultiplier { get; set; } = 1f;
		public AnimationCurve widthCurve { get; set; } = AnimationCurve.Constant(0f, 1f, 1f);
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public Gradient colorGradient { get; set; } = new Gradient();
		public bool useWorldSpace { get; set; } = true;
		public bool loop { get; set; }
		public int numCornerVertices { get; set; }
		public int numCapVertices { get; set; }
		public LineAlignment alignment { get; set; }
		public LineTextureMode textureMode { get; set; }
		public bool generateLightingData { get; set; }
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

	public partial class TrailRenderer : Renderer
	{
		Vector3[] m_Positions = new Vector3[0];
		public float time { get; set; } = 5f;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public float widthMultiplier { get; set; } = 1f;
		public AnimationCurve widthCurve { get; set; } = AnimationCurve.Constant(0f, 1f, 1f);
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public Gradient colorGradient { get; set; } = new Gradient();
		public float minVertexDistance { get; set; } = 0.1f;
		public bool emitting { get; set; } = true;
		public bool autodestruct { get; set; }
		public int numCornerVertices { get; set; }
		public int numCapVertices { get; set; }
		public LineAlignment alignment { get; set; }
		public LineTextureMode textureMode { get; set; }
		public int positionCount => m_Positions.Length;
		public void Clear() { m_Positions = new Vector3[0]; }
		public void AddPosition(Vector3 position) { Vector3[] p = new Vector3[m_Positions.Length + 1]; m_Positions.CopyTo(p, 0); p[p.Length - 1] = position; m_Positions = p; }
		public void AddPositions(Vector3[] positions) { foreach (Vector3 v in positions) AddPosition(v); }
		public Vector3 GetPosition(int index) => m_Positions[index];
		public void SetPosition(int index, Vector3 position) { Vector3[] p = (Vector3[])m_Positions.Clone(); p[index] = position; m_Positions = p; }
		public void SetPositions(Vector3[] positions) { m_Positions = (Vector3[])positions.Clone(); }
		public int GetPositions(Vector3[] positions) { int n = Math.Min(positions.Length, m_Positions.Length); Array.Copy(m_Positions, positions, n); return n; }
	}

	public partial class Material : Object
	{
		Dictionary<string, object> m_Props = new Dictionary<string, object>();
		HashSet<string> m_Keywords = new HashSet<string>();
		int m_RenderQueue = -1;

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source) { CopyPropertiesFromMaterial(source); name = source != null ? source.name : ""; }
		[Obsolete] public Material(string contents) { shader = Shader.Find("Standard"); }

		public Shader shader { get; set; }
		// -1 means "the shader's queue".
		public int renderQueue { get => m_RenderQueue >= 0 ? m_RenderQueue : shader != null ? shader.renderQueue : 2000; set => m_RenderQueue = value; }
		public int passCount => 1;
		public bool enableInstancing { get; set; }
		public MaterialGlobalIlluminationFlags globalIlluminationFlags { get; set; }
		public bool doubleSidedGI { get; set; }

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
		public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }

		T Get<T>(string name, T fallback) => m_Props.TryGetValue(name, out object v) && v is T t ? t : fallback;
		public bool HasProperty(string name) => m_Props.ContainsKey(name) || name == "_Color" || name == "_MainTex";
		public bool HasProperty(int nameID) => HasProperty(Shader.IDToName(nameID));
		public bool HasColor(string name) => HasProperty(name);
		public bool HasFloat(string name) => HasProperty(name);
		public bool HasTexture(string name) => HasProperty(name);

		public void SetColor(string name, Color value) => m_Props[name] = value;
		public void SetColor(int nameID, Color value) => SetColor(Shader.IDToName(nameID), value);
		public Color GetColor(string name) => Get(name, name == "_Color" ? Color.white : Color.clear);
		public Color GetColor(int nameID) => GetColor(Shader.IDToName(nameID));
		public void SetFloat(string name, float value) => m_Props[name] = value;
		public void SetFloat(int nameID, float value) => SetFloat(Shader.IDToName(nameID), value);
		public float GetFloat(string name) => Get(name, 0f);
		public float GetFloat(int nameID) => GetFloat(Shader.IDToName(nameID));
		public void SetInt(string name, int value) => SetFloat(name, value);
		public void SetInt(int nameID, int value) => SetFloat(nameID, value);
		public int GetInt(string name) => (int)GetFloat(name);
		public int GetInt(int nameID) => (int)GetFloat(nameID);
		public void SetInteger(string name, int value) => SetFloat(name, value);
		public void SetInteger(int nameID, int value) => SetFloat(nameID, value);
		public int GetInteger(string name) => (int)GetFloat(name);
		public int GetInteger(int nameID) => (int)GetFloat(nameID);
		public void SetVector(string name, Vector4 value) => m_Props[name] = value;
		public void SetVector(int nameID, Vector4 value) => SetVector(Shader.IDToName(nameID), value);
		public Vector4 GetVector(string name) => m_Props.TryGetValue(name, out object v) ? v is Vector4 x ? x : v is Color c ? (Vector4)c : Vector4.zero : Vector4.zero;
		public Vector4 GetVector(int nameID) => GetVector(Shader.IDToName(nameID));
		public void SetMatrix(string name, Matrix4x4 value) => m_Props[name] = value;
		public Matrix4x4 GetMatrix(string name) => Get(name, Matrix4x4.identity);
		public void SetTexture(string name, Texture value) => m_Props[name] = value;
		public void SetTexture(int nameID, Texture value) => SetTexture(Shader.IDToName(nameID), value);
		public Texture GetTexture(string name) => Get<Texture>(name, null);
		public Texture GetTexture(int nameID) => GetTexture(Shader.IDToName(nameID));
		public void SetTextureOffset(string name, Vector2 value) => m_Props[name + "_ST.offset"] = value;
		public void SetTextureOffset(int nameID, Vector2 value) => SetTextureOffset(Shader.IDToName(nameID), value);
		public Vector2 GetTextureOffset(string name) => Get(name + "_ST.offset", Vector2.zero);
		public Vector2 GetTextureOffset(int nameID) => GetTextureOffset(Shader.IDToName(nameID));
		public void SetTextureScale(string name, Vector2 value) => m_Props[name + "_ST.scale"] = value;
		public void SetTextureScale(int nameID, Vector2 value) => SetTextureScale(Shader.IDToName(nameID), value);
		public Vector2 GetTextureScale(string name) => Get(name + "_ST.scale", Vector2.one);
		public Vector2 GetTextureScale(int nameID) => GetTextureScale(Shader.IDToName(nameID));
		public string[] GetTexturePropertyNames()
		{
			var names = new List<string>();
			foreach (var kv in m_Props) if (kv.Value is Texture) names.Add(kv.Key);
			return names.ToArray();
		}

		public string[] shaderKeywords { get { var a = new string[m_Keywords.Count]; m_Keywords.CopyTo(a); return a; } set => m_Keywords = new HashSet<string>(value ?? new string[0]); }
		public void EnableKeyword(string keyword) => m_Keywords.Add(keyword);
		public void DisableKeyword(string keyword) => m_Keywords.Remove(keyword);
		public bool IsKeywordEnabled(string keyword) => m_Keywords.Contains(keyword);
		public void SetOverrideTag(string tag, string val) => m_Props["tag:" + tag] = val;
		public string GetTag(string tag, bool searchFallbacks, string defaultValue = "") => Get("tag:" + tag, defaultValue);
		public bool SetPass(int pass) => true;

		public void CopyPropertiesFromMaterial(Material mat)
		{
			if (mat == null) return;
			shader = mat.shader;
			m_Props = new Dictionary<string, object>(mat.m_Props);
			m_Keywords = new HashSet<string>(mat.m_Keywords);
			m_RenderQueue = mat.m_RenderQueue;
		}
		public void Lerp(Material start, Material end, float t)
		{
			foreach (var kv in start.m_Props)
			{
				if (!end.m_Props.TryGetValue(kv.Key, out object e)) continue;
				if (kv.Value is float fa && e is float fb) m_Props[kv.Key] = Mathf.Lerp(fa, fb, t);
				else if (kv.Value is Color ca && e is Color cb) m_Props[kv.Key] = Color.Lerp(ca, cb, t);
			}
		}
	}

	[Flags]
	public enum MaterialGlobalIlluminationFlags { None = 0, RealtimeEmissive = 1, BakedEmissive = 2, AnyEmissive = 3, EmissiveIsBlack = 4 }

	public partial class MaterialPropertyBlock
	{
		Dictionary<string, object> m_Props = new Dictionary<string, object>();
		public bool isEmpty => m_Props.Count == 0;
		public void Clear() => m_Props.Clear();
		internal MaterialPropertyBlock Copy() { var b = new MaterialPropertyBlock(); b.CopyFrom(this); return b; }
		internal void CopyFrom(MaterialPropertyBlock other) { foreach (var kv in other.m_Props) m_Props[kv.Key] = kv.Value; }
		T Get<T>(string name, T fallback) => m_Props.TryGetValue(name, out object v) && v is T t ? t : fallback;
		public bool HasProperty(string name) => m_Props.ContainsKey(name);
		public void SetColor(string name, Color value) => m_Props[name] = value;
		public void SetColor(int nameID, Color value) => SetColor(Shader.IDToName(nameID), value);
		public Color GetColor(string name) => Get(name, Color.clear);
		public Color GetColor(int nameID) => GetColor(Shader.IDToName(nameID));
		public void SetFloat(string name, float value) => m_Props[name] = value;
		public void SetFloat(int nameID, float value) => SetFloat(Shader.IDToName(nameID), value);
		public float GetFloat(string name) => Get(name, 0f);
		public float GetFloat(int nameID) => GetFloat(Shader.IDToName(nameID));
		public void SetInt(string name, int value) => SetFloat(name, value);
		public int GetInt(string name) => (int)GetFloat(name);
		public void SetVector(string name, Vector4 value) => m_Props[name] = value;
		public void SetVector(int nameID, Vector4 value) => SetVector(Shader.IDToName(nameID), value);
		public Vector4 GetVector(string name) => Get(name, Vector4.zero);
		public void SetTexture(string name, Texture value) => m_Props[name] = value;
		public void SetTexture(int nameID, Texture value) => SetTexture(Shader.IDToName(nameID), value);
		public Texture GetTexture(string name) => Get<Texture>(name, null);
	}

	public partial class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
		static readonly List<string> s_Names = new List<string>();
		static readonly Dictionary<string, object> s_Globals = new Dictionary<string, object>();

		Shader() { }
		// Any name is found (one shared Shader per name): there are no shader assets to miss.
		public static Shader Find(string name)
		{
			if (name == null) return null;
			if (!s_Shaders.TryGetValue(name, out Shader s)) s_Shaders[name] = s = new Shader { name = name };
			return s;
		}
		public static int PropertyToID(string name)
		{
			if (!s_Ids.TryGetValue(name, out int id)) { id = s_Names.Count; s_Names.Add(name); s_Ids[name] = id; }
			return id;
		}
		internal static string IDToName(int id) => id >= 0 && id < s_Names.Count ? s_Names[id] : "#" + id;

		public int renderQueue { get; set; } = 2000;
		public bool isSupported => true;
		public int maximumLOD { get; set; } = -1;
		public static int globalMaximumLOD { get; set; } = int.MaxValue;
		public int passCount => 1;

		public static void SetGlobalFloat(string name, float value) => s_Globals[name] = value;
		public static void SetGlobalFloat(int nameID, float value) => SetGlobalFloat(IDToName(nameID), value);
		public static float GetGlobalFloat(string name) => s_Globals.TryGetValue(name, out object v) && v is float f ? f : 0f;
		public static void SetGlobalInt(string name, int value) => SetGlobalFloat(name, value);
		public static int GetGlobalInt(string name) => (int)GetGlobalFloat(name);
		public static void SetGlobalColor(string name, Color value) => s_Globals[name] = value;
		public static Color GetGlobalColor(string name) => s_Globals.TryGetValue(name, out object v) && v is Color c ? c : Color.clear;
		public static void SetGlobalVector(string name, Vector4 value) => s_Globals[name] = value;
		public static Vector4 GetGlobalVector(string name) => s_Globals.TryGetValue(name, out object v) && v is Vector4 c ? c : Vector4.zero;
		public static void SetGlobalTexture(string name, Texture value) => s_Globals[name] = value;
		public static Texture GetGlobalTexture(string name) => s_Globals.TryGetValue(name, out object v) ? v as Texture : null;
		public static void EnableKeyword(string keyword) => s_Globals["kw:" + keyword] = true;
		public static void DisableKeyword(string keyword) => s_Globals.Remove("kw:" + keyword);
		public static bool IsKeywordEnabled(string keyword) => s_Globals.ContainsKey("kw:" + keyword);
		public static void WarmupAllShaders() { }
	}

	public partial struct SortingLayer
	{
		static readonly List<string> s_Names = new List<string> { "Default" };
		int m_Id;
		public int id => m_Id;
		public string name => IDToName(m_Id);
		public int value => GetLayerValueFromID(m_Id);
		public static SortingLayer[] layers
		{
			get
			{
				var a = new SortingLayer[s_Names.Count];
				for (int i = 0; i < a.Length; i++) a[i] = new SortingLayer { m_Id = i };
				return a;
			}
		}
		// Scene builders add the project's sorting layers in order; "Default" is layer 0.
		public static void AddLayer(string name) { if (!s_Names.Contains(name)) s_Names.Add(name); }
		public static int NameToID(string name) { int i = s_Names.IndexOf(name); return i < 0 ? 0 : i; }
		public static string IDToName(int id) => id >= 0 && id < s_Names.Count ? s_Names[id] : "";
		public static bool IsValid(int id) => id >= 0 && id < s_Names.Count;
		public static int GetLayerValueFromID(int id) => id;
		public static int GetLayerValueFromName(string name) => NameToID(name);
	}
}
