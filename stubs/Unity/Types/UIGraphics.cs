// Stand-in for the Unity engine (UnityEngine.UI graphics: Graphic, Image, RawImage, Text, masks, mesh effects): plain state, no rendering or layout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }

	public interface ICanvasElement
	{
		void Rebuild(CanvasUpdate executing);
		Transform transform { get; }
		void LayoutComplete();
		void GraphicUpdateComplete();
		bool IsDestroyed();
	}
	public interface IClippable
	{
		GameObject gameObject { get; }
		void RecalculateClipping();
		RectTransform rectTransform { get; }
		void Cull(Rect clipRect, bool validRect);
		void SetClipRect(Rect value, bool validRect);
		void SetClipSoftness(Vector2 clipSoftness);
	}
	public interface IClipper { void PerformClipping(); }
	public interface IMaskable { void RecalculateMasking(); }
	public interface IMaterialModifier { Material GetModifiedMaterial(Material baseMaterial); }
	public interface IMeshModifier
	{
		[Obsolete] void ModifyMesh(Mesh mesh);
		void ModifyMesh(VertexHelper verts);
	}

	// Nothing is rebuilt: registration is accepted and forgotten.
	public partial class CanvasUpdateRegistry
	{
		public static CanvasUpdateRegistry instance { get; } = new CanvasUpdateRegistry();
		public static void RegisterCanvasElementForLayoutRebuild(ICanvasElement element) { }
		public static bool TryRegisterCanvasElementForLayoutRebuild(ICanvasElement element) => true;
		public static void RegisterCanvasElementForGraphicRebuild(ICanvasElement element) { }
		public static bool TryRegisterCanvasElementForGraphicRebuild(ICanvasElement element) => true;
		public static void UnRegisterCanvasElementForRebuild(ICanvasElement element) { }
		public static void DisableCanvasElementForRebuild(ICanvasElement element) { }
		public static bool IsRebuildingLayout() => false;
		public static bool IsRebuildingGraphics() => false;
	}

	[DisallowMultipleComponent, RequireComponent(typeof(RectTransform)), RequireComponent(typeof(CanvasRenderer))]
	public abstract partial class Graphic : UIBehaviour, ICanvasElement
	{
		static Material s_DefaultUI;
		static Texture2D s_WhiteTexture;
		[SerializeField] protected Material m_Material;
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] bool m_RaycastTarget = true;
		[SerializeField] Vector4 m_RaycastPadding;
		CanvasRenderer m_CanvasRenderer;
		Coroutine m_ColorTween;

		protected Graphic() { }

		public static Material defaultGraphicMaterial => s_DefaultUI ??= Canvas.GetDefaultCanvasMaterial();
		public virtual Color color { get => m_Color; set { if (m_Color.Equals(value)) return; m_Color = value; SetVerticesDirty(); } }
		public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
		public Vector4 raycastPadding { get => m_RaycastPadding; set => m_RaycastPadding = value; }
		public int depth => -1;
		public RectTransform rectTransform => transform as RectTransform;
		public Canvas canvas => GetComponentInParent<Canvas>();
		public CanvasRenderer canvasRenderer
		{
			get
			{
				if (m_CanvasRenderer == null) { m_CanvasRenderer = GetComponent<CanvasRenderer>(); if (m_CanvasRenderer == null) m_CanvasRenderer = gameObject.AddComponent<CanvasRenderer>(); }
				return m_CanvasRenderer;
			}
		}
		public virtual Material defaultMaterial => defaultGraphicMaterial;
		public virtual Material material { get => m_Material != null ? m_Material : defaultMaterial; set { if (m_Material == value) return; m_Material = value; SetMaterialDirty(); } }
		public virtual Material materialForRendering
		{
			get
			{
				Material m = material;
				foreach (Component c in GetComponents<Component>()) if (c is IMaterialModifier mod && (!(c is Behaviour b) || b.isActiveAndEnabled)) m = mod.GetModifiedMaterial(m);
				return m;
			}
		}
		public virtual Texture mainTexture => s_WhiteTexture ??= Texture2D.whiteTexture;

		// Dirty marks only count (there is no rebuild); layoutDirtyCount etc. let tests see them.
		public int verticesDirtyCount { get; private set; }
		public int layoutDirtyCount { get; private set; }
		public int materialDirtyCount { get; private set; }
		public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
		public virtual void SetLayoutDirty() { layoutDirtyCount++; }
		public virtual void SetVerticesDirty() { verticesDirtyCount++; }
		public virtual void SetMaterialDirty() { materialDirtyCount++; }
		public void RegisterDirtyLayoutCallback(UnityAction action) { }
		public void UnregisterDirtyLayoutCallback(UnityAction action) { }
		public void RegisterDirtyVerticesCallback(UnityAction action) { }
		public void UnregisterDirtyVerticesCallback(UnityAction action) { }
		public void RegisterDirtyMaterialCallback(UnityAction action) { }
		public void UnregisterDirtyMaterialCallback(UnityAction action) { }
		public virtual void Rebuild(CanvasUpdate update) { }
		public virtual void LayoutComplete() { }
		public virtual void GraphicUpdateComplete() { }
		public virtual void OnCullingChanged() { }
		public virtual void SetNativeSize() { }
		protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }
		protected virtual void UpdateGeometry() { }
		protected virtual void UpdateMaterial() { }
		public virtual void OnRebuildRequested() { SetAllDirty(); }

		// Unless a CanvasGroup above blocks raycasts.
		public virtual bool Raycast(Vector2 sp, Camera eventCamera)
		{
			if (!isActiveAndEnabled) return false;
			for (Transform t = transform; t != null; t = t.parent)
			{
				CanvasGroup g = t.GetComponent<CanvasGroup>();
				if (g != null && g.enabled) { if (!g.blocksRaycasts) return false; if (g.ignoreParentGroups) break; }
			}
			return true;
		}
		public Vector2 PixelAdjustPoint(Vector2 point) => point;
		public Rect GetPixelAdjustedRect() => rectTransform != null ? rectTransform.rect : default;

		// Tweens the CanvasRenderer colour (not Graphic.color) over frames, as Unity does; at once when inactive or duration <= 0.
		public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) => CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
		public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
		{
			if (!useRGB && !useAlpha) return;
			CanvasRenderer cr = canvasRenderer;
			Color start = cr.GetColor();
			if (m_ColorTween != null) { StopCoroutine(m_ColorTween); m_ColorTween = null; }
			if (start.Equals(targetColor)) return;
			Color Blend(float t)
			{
				Color c = Color.Lerp(start, targetColor, t);
				if (!useAlpha) c.a = start.a;
				if (!useRGB) { c.r = start.r; c.g = start.g; c.b = start.b; }
				return c;
			}
			if (duration <= 0f || !gameObject.activeInHierarchy || !enabled) { cr.SetColor(Blend(1f)); return; }
			m_ColorTween = StartCoroutine(ColorTween(cr, Blend, duration, ignoreTimeScale));
		}
		IEnumerator ColorTween(CanvasRenderer cr, Func<float, Color> blend, float duration, bool ignoreTimeScale)
		{
			float elapsed = 0f;
			while (elapsed < duration)
			{
				elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
				cr.SetColor(blend(Mathf.Clamp01(elapsed / duration)));
				yield return null;
			}
			cr.SetColor(blend(1f));
			m_ColorTween = null;
		}
		public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => CrossFadeColor(new Color(1f, 1f, 1f, alpha), duration, ignoreTimeScale, true, false);

		protected override void OnDisable()
		{
			if (m_ColorTween != null) { StopCoroutine(m_ColorTween); m_ColorTween = null; }
			base.OnDisable();
		}
	}

	public abstract partial class MaskableGraphic : Graphic, IClippable, IMaskable, IMaterialModifier
	{
		[Serializable] public partial class CullStateChangedEvent : UnityEvent<bool> { }
		[SerializeField] bool m_Maskable = true;
		[SerializeField] CullStateChangedEvent m_OnCullStateChanged = new CullStateChangedEvent();
		Rect? m_ClipRect;

		public bool maskable { get => m_Maskable; set { if (m_Maskable == value) return; m_Maskable = value; SetMaterialDirty(); } }
		public bool isMaskingGraphic { get; set; }
		public CullStateChangedEvent onCullStateChanged { get => m_OnCullStateChanged; set => m_OnCullStateChanged = value; }
		public virtual Material GetModifiedMaterial(Material baseMaterial) => baseMaterial;
		// Culled when a valid clip rect does not overlap this graphic's rect.
		public virtual void Cull(Rect clipRect, bool validRect)
		{
			bool cull = !validRect || !clipRect.Overlaps(rectTransform.rect, true);
			if (canvasRenderer.cull == cull) return;
			canvasRenderer.cull = cull;
			m_OnCullStateChanged.Invoke(cull);
			OnCullingChanged();
		}
		public virtual void SetClipRect(Rect clipRect, bool validRect) { if (validRect) canvasRenderer.EnableRectClipping(clipRect); else canvasRenderer.DisableRectClipping(); m_ClipRect = validRect ? clipRect : (Rect?)null; }
		public virtual void SetClipSoftness(Vector2 clipSoftness) { canvasRenderer.clippingSoftness = clipSoftness; }
		public virtual void RecalculateClipping() { }
		public virtual void RecalculateMasking() { }
	}

	public partial class Image : MaskableGraphic, ILayoutElement, ICanvasRaycastFilter
	{
		public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
		public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }
		public enum OriginHorizontal { Left = 0, Right = 1 }
		public enum OriginVertical { Bottom = 0, Top = 1 }
		public enum Origin90 { BottomLeft = 0, TopLeft = 1, TopRight = 2, BottomRight = 3 }
		public enum Origin180 { Bottom = 0, Left = 1, Top = 2, Right = 3 }
		public enum Origin360 { Bottom = 0, Right = 1, Top = 2, Left = 3 }

		[SerializeField] Sprite m_Sprite;
		Sprite m_OverrideSprite;
		[SerializeField] Type m_Type = Type.Simple;
		[SerializeField] bool m_PreserveAspect, m_FillCenter = true, m_FillClockwise = true, m_UseSpriteMesh;
		[SerializeField] FillMethod m_FillMethod = FillMethod.Radial360;
		[SerializeField] float m_FillAmount = 1f, m_PixelsPerUnitMultiplier = 1f;
		[SerializeField] int m_FillOrigin;
		float m_AlphaHitTestMinimumThreshold;

		protected Image() { }

		public static Material defaultETC1GraphicMaterial => defaultGraphicMaterial;
		public Sprite sprite { get => m_Sprite; set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
		public void DisableSpriteOptimizations() { }
		public Sprite overrideSprite { get => activeSprite; set { if (m_OverrideSprite == value) return; m_OverrideSprite = value; SetAllDirty(); } }
		Sprite activeSprite => m_OverrideSprite != null ? m_OverrideSprite : m_Sprite;
		public Type type { get => m_Type; set { if (m_Type == value) return; m_Type = value; SetVerticesDirty(); } }
		public bool preserveAspect { get => m_PreserveAspect; set => m_PreserveAspect = value; }
		public bool fillCenter { get => m_FillCenter; set => m_FillCenter = value; }
		public FillMethod fillMethod { get => m_FillMethod; set { if (m_FillMethod == value) return; m_FillMethod = value; SetVerticesDirty(); m_FillOrigin = 0; } }
		public float fillAmount { get => m_FillAmount; set { float v = Mathf.Clamp01(value); if (m_FillAmount == v) return; m_FillAmount = v; SetVerticesDirty(); } }
		public bool fillClockwise { get => m_FillClockwise; set => m_FillClockwise = value; }
		public int fillOrigin { get => m_FillOrigin; set => m_FillOrigin = value; }
		public bool useSpriteMesh { get => m_UseSpriteMesh; set => m_UseSpriteMesh = value; }
		public float alphaHitTestMinimumThreshold { get => m_AlphaHitTestMinimumThreshold; set => m_AlphaHitTestMinimumThreshold = value; }
		[Obsolete] public float eventAlphaThreshold { get => 1f - m_AlphaHitTestMinimumThreshold; set => m_AlphaHitTestMinimumThreshold = 1f - value; }
		public float pixelsPerUnitMultiplier { get => m_PixelsPerUnitMultiplier; set => m_PixelsPerUnitMultiplier = Mathf.Max(0.01f, value); }
		public bool hasBorder => activeSprite != null && activeSprite.border.sqrMagnitude > 0f;
		// Sprite pixels per unit over the canvas's reference pixels per unit.
		public float pixelsPerUnit
		{
			get
			{
				float spritePPU = activeSprite != null ? activeSprite.pixelsPerUnit : 100f;
				Canvas c = canvas;
				float reference = c != null ? c.referencePixelsPerUnit : 100f;
				return spritePPU / reference;
			}
		}
		protected float multipliedPixelsPerUnit => pixelsPerUnit * m_PixelsPerUnitMultiplier;
		public override Texture mainTexture
		{
			get
			{
				if (activeSprite != null) return activeSprite.texture;
				return m_Material != null && m_Material.mainTexture != null ? m_Material.mainTexture : base.mainTexture;
			}
		}
		public override Material material { get => base.material; set => base.material = value; }

		public override void SetNativeSize()
		{
			Sprite s = activeSprite;
			if (s == null) return;
			RectTransform rt = rectTransform;
			rt.anchorMax = rt.anchorMin;
			rt.sizeDelta = new Vector2(s.rect.width / pixelsPerUnit, s.rect.height / pixelsPerUnit);
			SetAllDirty();
		}

		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
		public virtual float minWidth => 0f;
		public virtual float minHeight => 0f;
		public virtual float preferredWidth
		{
			get
			{
				Sprite s = activeSprite;
				if (s == null) return 0f;
				if (m_Type == Type.Sliced || m_Type == Type.Tiled) return (s.border.x + s.border.z) / pixelsPerUnit;
				return s.rect.size.x / pixelsPerUnit;
			}
		}
		public virtual float preferredHeight
		{
			get
			{
				Sprite s = activeSprite;
				if (s == null) return 0f;
				if (m_Type == Type.Sliced || m_Type == Type.Tiled) return (s.border.y + s.border.w) / pixelsPerUnit;
				return s.rect.size.y / pixelsPerUnit;
			}
		}
		public virtual float flexibleWidth => -1f;
		public virtual float flexibleHeight => -1f;
		public virtual int layoutPriority => 0;

		// With a hit threshold, the sprite texture's alpha under the point must reach it.
		public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
		{
			if (m_AlphaHitTestMinimumThreshold <= 0f) return true;
			if (m_AlphaHitTestMinimumThreshold > 1f) return false;
			Sprite s = activeSprite;
			if (s == null || s.texture == null) return true;
			if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, screenPoint, eventCamera, out Vector2 local)) return false;
			Rect r = rectTransform.rect;
			Vector2 n = new Vector2((local.x - r.x) / r.width, (local.y - r.y) / r.height);
			Rect tr = s.textureRect;
			float u = (tr.x + tr.width * n.x) / s.texture.width, v = (tr.y + tr.height * n.y) / s.texture.height;
			return s.texture.GetPixelBilinear(u, v).a >= m_AlphaHitTestMinimumThreshold;
		}
	}

	public partial class RawImage : MaskableGraphic
	{
		[SerializeField] Texture m_Texture;
		[SerializeField] Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);
		protected RawImage() { }
		public Texture texture { get => m_Texture; set { if (m_Texture == value) return; m_Texture = value; SetVerticesDirty(); SetMaterialDirty(); } }
		public Rect uvRect { get => m_UVRect; set { if (m_UVRect == value) return; m_UVRect = value; SetVerticesDirty(); } }
		public override Texture mainTexture => m_Texture != null ? m_Texture : m_Material != null && m_Material.mainTexture != null ? m_Material.mainTexture : base.mainTexture;
		public override void SetNativeSize()
		{
			Texture t = mainTexture;
			if (t == null) return;
			RectTransform rt = rectTransform;
			rt.anchorMax = rt.anchorMin;
			rt.sizeDelta = new Vector2(Mathf.RoundToInt(t.width * uvRect.width), Mathf.RoundToInt(t.height * uvRect.height));
		}
	}

	public partial class Text : MaskableGraphic, ILayoutElement
	{
		[SerializeField] protected string m_Text = "";
		[SerializeField] Font m_Font;
		[SerializeField] int m_FontSize = 14, m_MinSize = 10, m_MaxSize = 40;
		[SerializeField] FontStyle m_FontStyle;
		[SerializeField] TextAnchor m_Alignment;
		[SerializeField] bool m_AlignByGeometry, m_RichText = true, m_BestFit;
		[SerializeField] HorizontalWrapMode m_HorizontalOverflow;
		[SerializeField] VerticalWrapMode m_VerticalOverflow;
		[SerializeField] float m_LineSpacing = 1f;

		protected Text() { }

		public virtual string text
		{
			get => m_Text;
			set
			{
				if (string.IsNullOrEmpty(value)) { if (string.IsNullOrEmpty(m_Text)) return; m_Text = ""; SetVerticesDirty(); }
				else if (m_Text != value) { m_Text = value; SetVerticesDirty(); SetLayoutDirty(); }
			}
		}
		public Font font { get => m_Font; set { if (m_Font == value) return; m_Font = value; SetAllDirty(); } }
		public int fontSize { get => m_FontSize; set { if (m_FontSize == value) return; m_FontSize = value; SetVerticesDirty(); SetLayoutDirty(); } }
		public FontStyle fontStyle { get => m_FontStyle; set { m_FontStyle = value; SetVerticesDirty(); SetLayoutDirty(); } }
		public TextAnchor alignment { get => m_Alignment; set { m_Alignment = value; SetVerticesDirty(); } }
		public bool alignByGeometry { get => m_AlignByGeometry; set => m_AlignByGeometry = value; }
		public bool supportRichText { get => m_RichText; set { m_RichText = value; SetVerticesDirty(); SetLayoutDirty(); } }
		public bool resizeTextForBestFit { get => m_BestFit; set { m_BestFit = value; SetVerticesDirty(); SetLayoutDirty(); } }
		public int resizeTextMinSize { get => m_MinSize; set => m_MinSize = value; }
		public int resizeTextMaxSize { get => m_MaxSize; set => m_MaxSize = value; }
		public HorizontalWrapMode horizontalOverflow { get => m_HorizontalOverflow; set { m_HorizontalOverflow = value; SetVerticesDirty(); SetLayoutDirty(); } }
		public VerticalWrapMode verticalOverflow { get => m_VerticalOverflow; set { m_VerticalOverflow = value; SetVerticesDirty(); SetLayoutDirty(); } }
		public float lineSpacing { get => m_LineSpacing; set { m_LineSpacing = value; SetVerticesDirty(); SetLayoutDirty(); } }
		public float pixelsPerUnit { get { Canvas c = canvas; return c != null ? c.scaleFactor : 1f; } }
		public override Texture mainTexture => font != null && font.material != null && font.material.mainTexture != null ? font.material.mainTexture : base.mainTexture;
		public void FontTextureChanged() { SetAllDirty(); }

		static readonly Regex s_Tags = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?[^>]*>", RegexOptions.IgnoreCase);
		string Plain => m_RichText ? s_Tags.Replace(m_Text ?? "", "") : m_Text ?? "";
		// Estimated metrics (no font rasterizer): advance half the font size (a quarter for spaces), line height 1.15 sizes.
		float Advance(char c) => c == ' ' ? m_FontSize * 0.25f : m_FontSize * 0.5f;
		float LineWidth(string line) { float w = 0f; foreach (char c in line) w += Advance(c); return w; }
		List<string> Lines(float maxWidth)
		{
			var lines = new List<string>();
			foreach (string raw in Plain.Replace("\r", "").Split('\n'))
			{
				if (maxWidth <= 0f || LineWidth(raw) <= maxWidth) { lines.Add(raw); continue; }
				string cur = "";
				foreach (string word in raw.Split(' '))
				{
					string next = cur.Length == 0 ? word : cur + " " + word;
					if (cur.Length > 0 && LineWidth(next) > maxWidth) { lines.Add(cur); cur = word; }
					else cur = next;
				}
				lines.Add(cur);
			}
			return lines;
		}
		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
		public virtual float minWidth => 0f;
		public virtual float minHeight => 0f;
		public virtual float preferredWidth { get { float w = 0f; foreach (string l in Lines(0f)) w = Math.Max(w, LineWidth(l)); return w; } }
		public virtual float preferredHeight
		{
			get
			{
				float width = m_HorizontalOverflow == HorizontalWrapMode.Wrap && rectTransform != null ? rectTransform.rect.width : 0f;
				return Lines(width).Count * m_FontSize * 1.15f * m_LineSpacing;
			}
		}
		public virtual float flexibleWidth => -1f;
		public virtual float flexibleHeight => -1f;
		public virtual int layoutPriority => 0;
	}

	[RequireComponent(typeof(RectTransform)), DisallowMultipleComponent]
	public partial class Mask : UIBehaviour, ICanvasRaycastFilter, IMaterialModifier
	{
		[SerializeField] bool m_ShowMaskGraphic = true;
		protected Mask() { }
		public RectTransform rectTransform => transform as RectTransform;
		public bool showMaskGraphic { get => m_ShowMaskGraphic; set => m_ShowMaskGraphic = value; }
		public Graphic graphic => GetComponent<Graphic>();
		public virtual bool MaskEnabled() => IsActive() && graphic != null;
		public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) => !isActiveAndEnabled || RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
		public virtual Material GetModifiedMaterial(Material baseMaterial) => baseMaterial;
	}

	[RequireComponent(typeof(RectTransform)), DisallowMultipleComponent]
	public partial class RectMask2D : UIBehaviour, IClipper, ICanvasRaycastFilter
	{
		readonly List<IClippable> m_Clippables = new List<IClippable>();
		[SerializeField] Vector4 m_Padding;
		[SerializeField] Vector2Int m_Softness;
		protected RectMask2D() { }
		public Vector4 padding { get => m_Padding; set => m_Padding = value; }
		public Vector2Int softness { get => m_Softness; set => m_Softness = value; }
		public RectTransform rectTransform => transform as RectTransform;
		public Rect canvasRect => rectTransform.rect;
		public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) => !isActiveAndEnabled || RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera, padding);
		public void AddClippable(IClippable clippable) { if (clippable != null && !m_Clippables.Contains(clippable)) m_Clippables.Add(clippable); }
		public void RemoveClippable(IClippable clippable) { m_Clippables.Remove(clippable); }
		// Gives every clippable this rect (in its own space when both sit under the same canvas).
		public virtual void PerformClipping()
		{
			Rect r = rectTransform.rect;
			r.xMin += m_Padding.x; r.yMin += m_Padding.y; r.xMax -= m_Padding.z; r.yMax -= m_Padding.w;
			foreach (IClippable c in m_Clippables.ToArray()) { c.SetClipRect(r, true); c.Cull(r, true); }
		}
		public void UpdateClipSoftness() { foreach (IClippable c in m_Clippables) c.SetClipSoftness(m_Softness); }
	}

	public partial class VertexHelper : IDisposable
	{
		readonly List<Vector3> m_Positions = new List<Vector3>();
		readonly List<Color32> m_Colors = new List<Color32>();
		readonly List<Vector4> m_Uv0 = new List<Vector4>(), m_Uv1 = new List<Vector4>(), m_Tangents = new List<Vector4>();
		readonly List<Vector3> m_Normals = new List<Vector3>();
		readonly List<int> m_Indices = new List<int>();

		public VertexHelper() { }
		public VertexHelper(Mesh m)
		{
			m_Positions.AddRange(m.vertices);
			foreach (Color c in m.colors) m_Colors.Add(c);
			foreach (Vector2 uv in m.uv) m_Uv0.Add(uv);
			m_Normals.AddRange(m.normals);
			m_Tangents.AddRange(m.tangents);
			m_Indices.AddRange(m.triangles);
			while (m_Colors.Count < m_Positions.Count) m_Colors.Add(new Color32(255, 255, 255, 255));
			while (m_Uv0.Count < m_Positions.Count) m_Uv0.Add(Vector4.zero);
			while (m_Uv1.Count < m_Positions.Count) m_Uv1.Add(Vector4.zero);
			while (m_Normals.Count < m_Positions.Count) m_Normals.Add(Vector3.back);
			while (m_Tangents.Count < m_Positions.Count) m_Tangents.Add(new Vector4(1f, 0f, 0f, -1f));
		}
		public void Clear() { m_Positions.Clear(); m_Colors.Clear(); m_Uv0.Clear(); m_Uv1.Clear(); m_Normals.Clear(); m_Tangents.Clear(); m_Indices.Clear(); }
		public void Dispose() { Clear(); }
		public int currentVertCount => m_Positions.Count;
		public int currentIndexCount => m_Indices.Count;
		public void PopulateUIVertex(ref UIVertex vertex, int i)
		{
			vertex.position = m_Positions[i]; vertex.color = m_Colors[i]; vertex.uv0 = m_Uv0[i]; vertex.uv1 = m_Uv1[i]; vertex.normal = m_Normals[i]; vertex.tangent = m_Tangents[i];
		}
		public void SetUIVertex(UIVertex vertex, int i)
		{
			m_Positions[i] = vertex.position; m_Colors[i] = vertex.color; m_Uv0[i] = vertex.uv0; m_Uv1[i] = vertex.uv1; m_Normals[i] = vertex.normal; m_Tangents[i] = vertex.tangent;
		}
		public void AddVert(Vector3 position, Color32 color, Vector4 uv0, Vector4 uv1, Vector3 normal, Vector4 tangent)
		{
			m_Positions.Add(position); m_Colors.Add(color); m_Uv0.Add(uv0); m_Uv1.Add(uv1); m_Normals.Add(normal); m_Tangents.Add(tangent);
		}
		public void AddVert(Vector3 position, Color32 color, Vector4 uv0) => AddVert(position, color, uv0, Vector4.zero, Vector3.back, new Vector4(1f, 0f, 0f, -1f));
		public void AddVert(UIVertex v) => AddVert(v.position, v.color, v.uv0, v.uv1, v.normal, v.tangent);
		public void AddTriangle(int idx0, int idx1, int idx2) { m_Indices.Add(idx0); m_Indices.Add(idx1); m_Indices.Add(idx2); }
		public void AddUIVertexQuad(UIVertex[] verts)
		{
			int start = currentVertCount;
			for (int i = 0; i < 4; i++) AddVert(verts[i]);
			AddTriangle(start, start + 1, start + 2);
			AddTriangle(start + 2, start + 3, start);
		}
		public void AddUIVertexStream(List<UIVertex> verts, List<int> indices)
		{
			int start = currentVertCount;
			foreach (UIVertex v in verts) AddVert(v);
			if (indices != null) foreach (int i in indices) m_Indices.Add(i + start);
		}
		public void AddUIVertexTriangleStream(List<UIVertex> verts)
		{
			if (verts == null) return;
			int start = currentVertCount;
			foreach (UIVertex v in verts) AddVert(v);
			for (int i = 0; i < verts.Count; i++) m_Indices.Add(start + i);
		}
		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			foreach (int i in m_Indices)
			{
				UIVertex v = default;
				PopulateUIVertex(ref v, i);
				stream.Add(v);
			}
		}
		public void FillMesh(Mesh mesh)
		{
			mesh.Clear();
			mesh.SetVertices(m_Positions);
			mesh.SetColors(m_Colors);
			var uv = new List<Vector2>();
			foreach (Vector4 u in m_Uv0) uv.Add(u);
			mesh.SetUVs(0, uv);
			mesh.SetNormals(m_Normals);
			mesh.SetTangents(m_Tangents);
			mesh.SetTriangles(m_Indices, 0);
			mesh.RecalculateBounds();
		}
	}

	[ExecuteAlways]
	public abstract partial class BaseMeshEffect : UIBehaviour, IMeshModifier
	{
		protected BaseMeshEffect() { }
		protected Graphic graphic => GetComponent<Graphic>();
		public virtual void ModifyMesh(Mesh mesh)
		{
			using (var vh = new VertexHelper(mesh)) { ModifyMesh(vh); vh.FillMesh(mesh); }
		}
		public abstract void ModifyMesh(VertexHelper vh);
		protected override void OnEnable() { base.OnEnable(); Graphic g = graphic; if (g != null) g.SetVerticesDirty(); }
		protected override void OnDisable() { Graphic g = graphic; if (g != null) g.SetVerticesDirty(); base.OnDisable(); }
	}

	public partial class Shadow : BaseMeshEffect
	{
		[SerializeField] Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
		[SerializeField] Vector2 m_EffectDistance = new Vector2(1f, -1f);
		[SerializeField] bool m_UseGraphicAlpha = true;
		protected Shadow() { }
		public Color effectColor { get => m_EffectColor; set { m_EffectColor = value; Graphic g = graphic; if (g != null) g.SetVerticesDirty(); } }
		public Vector2 effectDistance
		{
			get => m_EffectDistance;
			set
			{
				// Clamped to +-600, as in Unity.
				m_EffectDistance = new Vector2(Mathf.Clamp(value.x, -600f, 600f), Mathf.Clamp(value.y, -600f, 600f));
				Graphic g = graphic; if (g != null) g.SetVerticesDirty();
			}
		}
		public bool useGraphicAlpha { get => m_UseGraphicAlpha; set { m_UseGraphicAlpha = value; Graphic g = graphic; if (g != null) g.SetVerticesDirty(); } }

		// Adds a copy of the vertices in verts[start..end) moved by (x, y) and tinted, drawn beneath the original.
		protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
		{
			for (int i = start; i < end; i++)
			{
				UIVertex vt = verts[i];
				verts.Add(vt);
				Vector3 v = vt.position; v.x += x; v.y += y; vt.position = v;
				Color32 c = color;
				if (m_UseGraphicAlpha) c.a = (byte)(c.a * verts[i].color.a / 255);
				vt.color = c;
				verts[i] = vt;
			}
		}
		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive()) return;
			var output = new List<UIVertex>();
			vh.GetUIVertexStream(output);
			ApplyShadow(output, effectColor, 0, output.Count, effectDistance.x, effectDistance.y);
			vh.Clear();
			vh.AddUIVertexTriangleStream(output);
		}
	}

	public partial class Outline : Shadow
	{
		protected Outline() { }
		public override void ModifyMesh(VertexHelper vh)
		{
			if (!IsActive()) return;
			var verts = new List<UIVertex>();
			vh.GetUIVertexStream(verts);
			int count = verts.Count;
			ApplyShadow(verts, effectColor, 0, count, effectDistance.x, effectDistance.y);
			ApplyShadow(verts, effectColor, count, verts.Count, effectDistance.x, -effectDistance.y);
			ApplyShadow(verts, effectColor, count * 2, verts.Count, -effectDistance.x, effectDistance.y);
			ApplyShadow(verts, effectColor, count * 3, verts.Count, -effectDistance.x, -effectDistance.y);
			vh.Clear();
			vh.AddUIVertexTriangleStream(verts);
		}
	}

	public partial class PositionAsUV1 : BaseMeshEffect
	{
		protected PositionAsUV1() { }
		public override void ModifyMesh(VertexHelper vh)
		{
			UIVertex vert = default;
			for (int i = 0; i < vh.currentVertCount; i++) { vh.PopulateUIVertex(ref vert, i); vert.uv1 = new Vector2(vert.position.x, vert.position.y); vh.SetUIVertex(vert, i); }
		}
	}
}
