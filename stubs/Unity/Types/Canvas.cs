// Stand-in for the Unity engine (Canvas, CanvasGroup, CanvasRenderer, RectTransformUtility): plain state, no rendering; screen <-> rect maths.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }
	[Flags] public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1, TexCoord2 = 2, TexCoord3 = 4, Normal = 8, Tangent = 16 }

	[RequireComponent(typeof(RectTransform)), DisallowMultipleComponent]
	public partial class Canvas : Behaviour
	{
		public delegate void WillRenderCanvases();
		public static event WillRenderCanvases preWillRenderCanvases;
		public static event WillRenderCanvases willRenderCanvases;

		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public float planeDistance { get; set; } = 100f;
		public float scaleFactor { get; set; } = 1f;
		public float referencePixelsPerUnit { get; set; } = 100f;
		public bool pixelPerfect { get; set; }
		public bool overridePixelPerfect { get; set; }
		public bool overrideSorting { get; set; }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get => SortingLayer.NameToID(sortingLayerName); set => sortingLayerName = SortingLayer.IDToName(value); }
		public int cachedSortingLayerValue => sortingLayerID;
		public int targetDisplay { get; set; }
		public float normalizedSortingGridSize { get; set; } = 0.1f;
		public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }
		public int renderOrder => 0;
		public bool isRootCanvas => transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null;
		public Canvas rootCanvas
		{
			get
			{
				Canvas root = this;
				for (Transform t = transform.parent; t != null; t = t.parent) { Canvas c = t.GetComponent<Canvas>(); if (c != null) root = c; }
				return root;
			}
		}
		public Rect pixelRect => new Rect(0f, 0f, Screen.width, Screen.height);
		public Vector2 renderingDisplaySize => new Vector2(Screen.width, Screen.height);

		// No layout runs here; the events still fire so listeners see them.
		public static void ForceUpdateCanvases() { preWillRenderCanvases?.Invoke(); willRenderCanvases?.Invoke(); }
		public static Material GetDefaultCanvasMaterial() => new Material(Shader.Find("UI/Default"));
		public static Material GetETC1SupportedCanvasMaterial() => GetDefaultCanvasMaterial();
	}

	public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }

	public partial class CanvasGroup : Behaviour, ICanvasRaycastFilter
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
		public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) => blocksRaycasts;
	}

	public partial class CanvasRenderer : Component
	{
		Color m_Color = Color.white;
		Material[] m_Materials = new Material[0];
		Rect? m_Clip;

		// The alpha is the colour's alpha, as in Unity.
		public void SetAlpha(float alpha) => m_Color.a = alpha;
		public float GetAlpha() => m_Color.a;
		public void SetColor(Color color) => m_Color = color;
		public Color GetColor() => m_Color;
		// Own alpha times the alpha of the canvas groups above (up to one that ignores its parents).
		public float GetInheritedAlpha()
		{
			float a = m_Color.a;
			for (Transform t = transform; t != null; t = t.parent)
			{
				CanvasGroup g = t.GetComponent<CanvasGroup>();
				if (g == null || !g.enabled) continue;
				a *= g.alpha;
				if (g.ignoreParentGroups) break;
			}
			return a;
		}
		public bool cull { get; set; }
		public bool cullTransparentMesh { get; set; }
		public bool hasMoved => false;
		public bool hasPopInstruction { get; set; }
		public int absoluteDepth => -1;
		public int relativeDepth => -1;
		public int materialCount { get => m_Materials.Length; set { var m = new Material[Math.Max(0, value)]; Array.Copy(m_Materials, m, Math.Min(m.Length, m_Materials.Length)); m_Materials = m; } }
		public int popMaterialCount { get; set; }
		public void SetMaterial(Material material, int index) { if (index >= m_Materials.Length) materialCount = index + 1; m_Materials[index] = material; }
		public void SetMaterial(Material material, Texture texture) { SetMaterial(material, 0); SetTexture(texture); }
		public Material GetMaterial() => GetMaterial(0);
		public Material GetMaterial(int index) => index < m_Materials.Length ? m_Materials[index] : null;
		public void SetPopMaterial(Material material, int index) { }
		public Texture texture { get; private set; }
		public void SetTexture(Texture texture) => this.texture = texture;
		public void SetAlphaTexture(Texture texture) { }
		public Mesh mesh { get; private set; }
		public void SetMesh(Mesh mesh) => this.mesh = mesh;
		public Mesh GetMesh() => mesh;
		public void Clear() { mesh = null; texture = null; }
		public bool hasRectClipping => m_Clip.HasValue;
		public Vector2 clippingSoftness { get; set; }
		public void EnableRectClipping(Rect rect) => m_Clip = rect;
		public void DisableRectClipping() => m_Clip = null;
		public static void SplitUIVertexStreams(List<UIVertex> verts, List<Vector3> positions, List<Color32> colors, List<Vector4> uv0S, List<Vector4> uv1S, List<Vector3> normals, List<Vector4> tangents, List<int> indices) { }
	}

	public partial struct UIVertex
	{
		public Vector3 position, normal;
		public Vector4 tangent, uv0, uv1, uv2, uv3;
		public Color32 color;
		public static UIVertex simpleVert => new UIVertex { color = new Color32(255, 255, 255, 255), normal = Vector3.back, tangent = new Vector4(1f, 0f, 0f, -1f) };
	}

	public static partial class RectTransformUtility
	{
		// With no camera the screen is the world (screen space overlay), as in Unity.
		public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos)
		{
			if (cam != null) return cam.ScreenPointToRay(screenPos);
			Vector3 pos = screenPos;
			pos.z -= 100f;
			return new Ray(pos, Vector3.forward);
		}
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);

		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			worldPoint = Vector2.zero;
			Ray ray = ScreenPointToRay(cam, screenPoint);
			Plane plane = new Plane(rect.rotation * Vector3.back, rect.position);
			float dist = 0f;
			float rayDir = Vector3.Dot(Vector3.Normalize(rect.position - ray.origin), plane.normal);
			if (rayDir != 0f && !plane.Raycast(ray, out dist)) return false;
			worldPoint = ray.GetPoint(dist);
			return true;
		}
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = Vector2.zero;
			if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out Vector3 world)) return false;
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) => RectangleContainsScreenPoint(rect, screenPoint, null);
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
			=> RectangleContainsScreenPoint(rect, screenPoint, cam, Vector4.zero);
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam, Vector4 offset)
		{
			if (rect == null || !ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out Vector2 local)) return false;
			Rect r = rect.rect;
			r.xMin -= offset.x; r.yMin -= offset.y; r.xMax += offset.z; r.yMax += offset.w;
			return r.Contains(local);
		}

		public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas) => point;
		public static Rect PixelAdjustRect(RectTransform rectTransform, Canvas canvas) => rectTransform.rect;

		public static Bounds CalculateRelativeRectTransformBounds(Transform trans) => CalculateRelativeRectTransformBounds(trans, trans);
		public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
		{
			RectTransform[] rects = child.GetComponentsInChildren<RectTransform>(false);
			if (rects.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			Vector3[] corners = new Vector3[4];
			foreach (RectTransform r in rects)
			{
				r.GetWorldCorners(corners);
				foreach (Vector3 c in corners) { Vector3 l = root.InverseTransformPoint(c); min = Vector3.Min(min, l); max = Vector3.Max(max, l); }
			}
			Bounds b = new Bounds(min, Vector3.zero);
			b.Encapsulate(max);
			return b;
		}

		// Mirrors pivot, anchors and position along an axis (0 = x, 1 = y).
		public static void FlipLayoutOnAxis(RectTransform rect, int axis, bool keepPositioning, bool recursive)
		{
			if (rect == null) return;
			if (recursive)
				for (int i = 0; i < rect.childCount; i++)
					if (rect.GetChild(i) is RectTransform c) FlipLayoutOnAxis(c, axis, false, true);
			Vector2 pivot = rect.pivot; pivot[axis] = 1f - pivot[axis]; rect.pivot = pivot;
			if (keepPositioning) return;
			Vector2 pos = rect.anchoredPosition; pos[axis] = -pos[axis]; rect.anchoredPosition = pos;
			Vector2 amin = rect.anchorMin, amax = rect.anchorMax;
			float t = amin[axis]; amin[axis] = 1f - amax[axis]; amax[axis] = 1f - t;
			rect.anchorMin = amin; rect.anchorMax = amax;
		}
		// Swaps the x and y of pivot, size, position and anchors.
		public static void FlipLayoutAxes(RectTransform rect, bool keepPositioning, bool recursive)
		{
			if (rect == null) return;
			if (recursive)
				for (int i = 0; i < rect.childCount; i++)
					if (rect.GetChild(i) is RectTransform c) FlipLayoutAxes(c, false, true);
			static Vector2 Swap(Vector2 v) => new Vector2(v.y, v.x);
			rect.pivot = Swap(rect.pivot);
			rect.sizeDelta = Swap(rect.sizeDelta);
			if (keepPositioning) return;
			rect.anchoredPosition = Swap(rect.anchoredPosition);
			rect.anchorMin = Swap(rect.anchorMin);
			rect.anchorMax = Swap(rect.anchorMax);
		}
	}
}
