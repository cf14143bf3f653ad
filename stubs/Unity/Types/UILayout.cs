// Stand-in for the Unity engine (UnityEngine.UI layout, CanvasScaler, GraphicRaycaster): plain fields, no layout engine, raycasts find nothing.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public interface ILayoutElement
	{
		void CalculateLayoutInputHorizontal();
		void CalculateLayoutInputVertical();
		float minWidth { get; }
		float preferredWidth { get; }
		float flexibleWidth { get; }
		float minHeight { get; }
		float preferredHeight { get; }
		float flexibleHeight { get; }
		int layoutPriority { get; }
	}
	public interface ILayoutController { void SetLayoutHorizontal(); void SetLayoutVertical(); }
	public interface ILayoutGroup : ILayoutController { }
	public interface ILayoutSelfController : ILayoutController { }
	public interface ILayoutIgnorer { bool ignoreLayout { get; } }

	[RequireComponent(typeof(RectTransform)), ExecuteAlways]
	public partial class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer
	{
		[SerializeField] bool m_IgnoreLayout;
		[SerializeField] float m_MinWidth = -1f, m_MinHeight = -1f, m_PreferredWidth = -1f, m_PreferredHeight = -1f, m_FlexibleWidth = -1f, m_FlexibleHeight = -1f;
		[SerializeField] int m_LayoutPriority = 1;
		protected LayoutElement() { }
		public virtual bool ignoreLayout { get => m_IgnoreLayout; set => m_IgnoreLayout = value; }
		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
		public virtual float minWidth { get => m_MinWidth; set => m_MinWidth = value; }
		public virtual float minHeight { get => m_MinHeight; set => m_MinHeight = value; }
		public virtual float preferredWidth { get => m_PreferredWidth; set => m_PreferredWidth = value; }
		public virtual float preferredHeight { get => m_PreferredHeight; set => m_PreferredHeight = value; }
		public virtual float flexibleWidth { get => m_FlexibleWidth; set => m_FlexibleWidth = value; }
		public virtual float flexibleHeight { get => m_FlexibleHeight; set => m_FlexibleHeight = value; }
		public virtual int layoutPriority { get => m_LayoutPriority; set => m_LayoutPriority = value; }
		protected void SetDirty() { }
	}

	[DisallowMultipleComponent, ExecuteAlways, RequireComponent(typeof(RectTransform))]
	public abstract partial class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
	{
		[SerializeField] protected RectOffset m_Padding = new RectOffset();
		[SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;
		protected LayoutGroup() { }
		public RectOffset padding { get => m_Padding; set => m_Padding = value; }
		public TextAnchor childAlignment { get => m_ChildAlignment; set => m_ChildAlignment = value; }
		protected RectTransform rectTransform => transform as RectTransform;
		// Active RectTransform children that do not ignore layout.
		protected List<RectTransform> rectChildren
		{
			get
			{
				var list = new List<RectTransform>();
				for (int i = 0; i < transform.childCount; i++)
				{
					if (!(transform.GetChild(i) is RectTransform rt) || !rt.gameObject.activeInHierarchy) continue;
					bool ignore = false;
					foreach (ILayoutIgnorer ig in rt.GetComponents<ILayoutIgnorer>()) if (ig.ignoreLayout && (!(ig is Behaviour b) || b.isActiveAndEnabled)) { ignore = true; break; }
					if (!ignore) list.Add(rt);
				}
				return list;
			}
		}
		public virtual void CalculateLayoutInputHorizontal() { }
		public abstract void CalculateLayoutInputVertical();
		public virtual float minWidth => padding.horizontal;
		public virtual float preferredWidth => padding.horizontal;
		public virtual float flexibleWidth => -1f;
		public virtual float minHeight => padding.vertical;
		public virtual float preferredHeight => padding.vertical;
		public virtual float flexibleHeight => -1f;
		public virtual int layoutPriority => 0;
		public abstract void SetLayoutHorizontal();
		public abstract void SetLayoutVertical();
		protected void SetDirty() { }
		protected void SetProperty<T>(ref T currentValue, T newValue) { currentValue = newValue; }
	}

	public abstract partial class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		[SerializeField] protected float m_Spacing;
		[SerializeField] protected bool m_ChildForceExpandWidth = true, m_ChildForceExpandHeight = true, m_ChildControlWidth = true, m_ChildControlHeight = true, m_ChildScaleWidth, m_ChildScaleHeight, m_ReverseArrangement;
		public float spacing { get => m_Spacing; set => m_Spacing = value; }
		public bool childForceExpandWidth { get => m_ChildForceExpandWidth; set => m_ChildForceExpandWidth = value; }
		public bool childForceExpandHeight { get => m_ChildForceExpandHeight; set => m_ChildForceExpandHeight = value; }
		public bool childControlWidth { get => m_ChildControlWidth; set => m_ChildControlWidth = value; }
		public bool childControlHeight { get => m_ChildControlHeight; set => m_ChildControlHeight = value; }
		public bool childScaleWidth { get => m_ChildScaleWidth; set => m_ChildScaleWidth = value; }
		public bool childScaleHeight { get => m_ChildScaleHeight; set => m_ChildScaleHeight = value; }
		public bool reverseArrangement { get => m_ReverseArrangement; set => m_ReverseArrangement = value; }
		public override void CalculateLayoutInputVertical() { }
		public override void SetLayoutHorizontal() { }
		public override void SetLayoutVertical() { }
	}

	public partial class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { protected HorizontalLayoutGroup() { } }
	public partial class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { protected VerticalLayoutGroup() { } }

	public partial class GridLayoutGroup : LayoutGroup
	{
		public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 }
		public enum Axis { Horizontal = 0, Vertical = 1 }
		public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }
		[SerializeField] protected Corner m_StartCorner;
		[SerializeField] protected Axis m_StartAxis;
		[SerializeField] protected Vector2 m_CellSize = new Vector2(100f, 100f);
		[SerializeField] protected Vector2 m_Spacing;
		[SerializeField] protected Constraint m_Constraint;
		[SerializeField] protected int m_ConstraintCount = 2;
		protected GridLayoutGroup() { }
		public Corner startCorner { get => m_StartCorner; set => m_StartCorner = value; }
		public Axis startAxis { get => m_StartAxis; set => m_StartAxis = value; }
		public Vector2 cellSize { get => m_CellSize; set => m_CellSize = value; }
		public Vector2 spacing { get => m_Spacing; set => m_Spacing = value; }
		public Constraint constraint { get => m_Constraint; set => m_Constraint = value; }
		public int constraintCount { get => m_ConstraintCount; set => m_ConstraintCount = Math.Max(1, value); }
		public override void CalculateLayoutInputVertical() { }
		public override void SetLayoutHorizontal() { }
		public override void SetLayoutVertical() { }
	}

	[ExecuteAlways, RequireComponent(typeof(RectTransform))]
	public partial class ContentSizeFitter : UIBehaviour, ILayoutSelfController
	{
		public enum FitMode { Unconstrained = 0, MinSize = 1, PreferredSize = 2 }
		[SerializeField] protected FitMode m_HorizontalFit, m_VerticalFit;
		protected ContentSizeFitter() { }
		public FitMode horizontalFit { get => m_HorizontalFit; set => m_HorizontalFit = value; }
		public FitMode verticalFit { get => m_VerticalFit; set => m_VerticalFit = value; }
		public virtual void SetLayoutHorizontal() { }
		public virtual void SetLayoutVertical() { }
		protected void SetDirty() { }
	}

	[ExecuteAlways, RequireComponent(typeof(RectTransform)), DisallowMultipleComponent]
	public partial class AspectRatioFitter : UIBehaviour, ILayoutSelfController
	{
		public enum AspectMode { None = 0, WidthControlsHeight = 1, HeightControlsWidth = 2, FitInParent = 3, EnvelopeParent = 4 }
		[SerializeField] AspectMode m_AspectMode;
		[SerializeField] float m_AspectRatio = 1f;
		protected AspectRatioFitter() { }
		public AspectMode aspectMode { get => m_AspectMode; set => m_AspectMode = value; }
		public float aspectRatio { get => m_AspectRatio; set => m_AspectRatio = value; }
		public virtual void SetLayoutHorizontal() { }
		public virtual void SetLayoutVertical() { }
		public bool IsComponentValidOnObject() => true;
		public bool IsAspectModeValid() => true;
	}

	// No layout engine: rebuild requests are accepted and do nothing.
	public partial class LayoutRebuilder
	{
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
		public static void MarkLayoutForRebuild(RectTransform rect) { }
		public Transform transform => null;
		public bool IsDestroyed() => true;
		public void LayoutComplete() { }
		public void GraphicUpdateComplete() { }
	}

	// Layout properties from the ILayoutElement components, the highest layoutPriority winning, as in Unity.
	public static partial class LayoutUtility
	{
		public static float GetMinSize(RectTransform rect, int axis) => axis == 0 ? GetMinWidth(rect) : GetMinHeight(rect);
		public static float GetPreferredSize(RectTransform rect, int axis) => axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect);
		public static float GetFlexibleSize(RectTransform rect, int axis) => axis == 0 ? GetFlexibleWidth(rect) : GetFlexibleHeight(rect);
		public static float GetMinWidth(RectTransform rect) => GetLayoutProperty(rect, e => e.minWidth, 0f);
		public static float GetPreferredWidth(RectTransform rect) => Mathf.Max(GetLayoutProperty(rect, e => e.minWidth, 0f), GetLayoutProperty(rect, e => e.preferredWidth, 0f));
		public static float GetFlexibleWidth(RectTransform rect) => GetLayoutProperty(rect, e => e.flexibleWidth, 0f);
		public static float GetMinHeight(RectTransform rect) => GetLayoutProperty(rect, e => e.minHeight, 0f);
		public static float GetPreferredHeight(RectTransform rect) => Mathf.Max(GetLayoutProperty(rect, e => e.minHeight, 0f), GetLayoutProperty(rect, e => e.preferredHeight, 0f));
		public static float GetFlexibleHeight(RectTransform rect) => GetLayoutProperty(rect, e => e.flexibleHeight, 0f);
		public static float GetLayoutProperty(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue) => GetLayoutProperty(rect, property, defaultValue, out _);
		public static float GetLayoutProperty(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue, out ILayoutElement source)
		{
			source = null;
			if (rect == null) return 0f;
			float min = defaultValue;
			int maxPriority = int.MinValue;
			foreach (Component c in rect.GetComponents<Component>())
			{
				if (!(c is ILayoutElement layoutComp) || (c is Behaviour b && !b.isActiveAndEnabled)) continue;
				int priority = layoutComp.layoutPriority;
				if (priority < maxPriority) continue;
				float prop = property(layoutComp);
				if (prop < 0f) continue;
				if (priority > maxPriority) { min = prop; maxPriority = priority; source = layoutComp; }
				else if (prop > min) { min = prop; source = layoutComp; }
			}
			return min;
		}
	}

	[RequireComponent(typeof(Canvas)), ExecuteAlways, DisallowMultipleComponent]
	public partial class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1, ConstantPhysicalSize = 2 }
		public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }
		public enum Unit { Centimeters = 0, Millimeters = 1, Inches = 2, Points = 3, Picas = 4 }

		[SerializeField] ScaleMode m_UiScaleMode;
		[SerializeField] protected float m_ReferencePixelsPerUnit = 100f, m_ScaleFactor = 1f;
		[SerializeField] protected Vector2 m_ReferenceResolution = new Vector2(800f, 600f);
		[SerializeField] protected ScreenMatchMode m_ScreenMatchMode;
		[SerializeField] protected float m_MatchWidthOrHeight;
		[SerializeField] protected Unit m_PhysicalUnit = Unit.Points;
		[SerializeField] protected float m_FallbackScreenDPI = 96f, m_DefaultSpriteDPI = 96f, m_DynamicPixelsPerUnit = 1f;

		protected CanvasScaler() { }

		public ScaleMode uiScaleMode { get => m_UiScaleMode; set => m_UiScaleMode = value; }
		public float referencePixelsPerUnit { get => m_ReferencePixelsPerUnit; set => m_ReferencePixelsPerUnit = value; }
		public float scaleFactor { get => m_ScaleFactor; set => m_ScaleFactor = Mathf.Max(0.01f, value); }
		public Vector2 referenceResolution
		{
			get => m_ReferenceResolution;
			set
			{
				m_ReferenceResolution = value;
				const float k_MinimumResolution = 0.00001f;
				if (m_ReferenceResolution.x > -k_MinimumResolution && m_ReferenceResolution.x < k_MinimumResolution) m_ReferenceResolution.x = k_MinimumResolution * Mathf.Sign(m_ReferenceResolution.x);
				if (m_ReferenceResolution.y > -k_MinimumResolution && m_ReferenceResolution.y < k_MinimumResolution) m_ReferenceResolution.y = k_MinimumResolution * Mathf.Sign(m_ReferenceResolution.y);
			}
		}
		public ScreenMatchMode screenMatchMode { get => m_ScreenMatchMode; set => m_ScreenMatchMode = value; }
		public float matchWidthOrHeight { get => m_MatchWidthOrHeight; set => m_MatchWidthOrHeight = value; }
		public Unit physicalUnit { get => m_PhysicalUnit; set => m_PhysicalUnit = value; }
		public float fallbackScreenDPI { get => m_FallbackScreenDPI; set => m_FallbackScreenDPI = value; }
		public float defaultSpriteDPI { get => m_DefaultSpriteDPI; set => m_DefaultSpriteDPI = Mathf.Max(1f, value); }
		public float dynamicPixelsPerUnit { get => m_DynamicPixelsPerUnit; set => m_DynamicPixelsPerUnit = value; }

		Canvas m_Canvas;
		protected override void OnEnable() { base.OnEnable(); m_Canvas = GetComponent<Canvas>(); Handle(); }
		protected virtual void Update() => Handle();

		// Sets the canvas scale factor as Unity's CanvasScaler computes it (world-space canvases keep theirs).
		protected virtual void Handle()
		{
			if (m_Canvas == null || !m_Canvas.isRootCanvas) return;
			if (m_Canvas.renderMode == RenderMode.WorldSpace) { m_Canvas.referencePixelsPerUnit = m_ReferencePixelsPerUnit; return; }
			switch (m_UiScaleMode)
			{
				case ScaleMode.ConstantPixelSize: HandleConstantPixelSize(); break;
				case ScaleMode.ScaleWithScreenSize: HandleScaleWithScreenSize(); break;
				case ScaleMode.ConstantPhysicalSize: HandleConstantPhysicalSize(); break;
			}
		}
		protected virtual void HandleConstantPixelSize() { SetScaleFactor(m_ScaleFactor); SetReferencePixelsPerUnit(m_ReferencePixelsPerUnit); }
		protected virtual void HandleScaleWithScreenSize()
		{
			Vector2 screenSize = new Vector2(Screen.width, Screen.height);
			if (screenSize.x <= 0f || screenSize.y <= 0f) return;
			float scale;
			switch (m_ScreenMatchMode)
			{
				case ScreenMatchMode.Expand: scale = Mathf.Min(screenSize.x / m_ReferenceResolution.x, screenSize.y / m_ReferenceResolution.y); break;
				case ScreenMatchMode.Shrink: scale = Mathf.Max(screenSize.x / m_ReferenceResolution.x, screenSize.y / m_ReferenceResolution.y); break;
				default:
					{
						float logWidth = Mathf.Log(screenSize.x / m_ReferenceResolution.x, 2f);
						float logHeight = Mathf.Log(screenSize.y / m_ReferenceResolution.y, 2f);
						scale = Mathf.Pow(2f, Mathf.Lerp(logWidth, logHeight, m_MatchWidthOrHeight));
						break;
					}
			}
			SetScaleFactor(scale);
			SetReferencePixelsPerUnit(m_ReferencePixelsPerUnit);
		}
		protected virtual void HandleConstantPhysicalSize()
		{
			float currentDpi = Screen.dpi > 0f ? Screen.dpi : m_FallbackScreenDPI;
			float targetDPI = 1f;
			switch (m_PhysicalUnit)
			{
				case Unit.Centimeters: targetDPI = 2.54f; break;
				case Unit.Millimeters: targetDPI = 25.4f; break;
				case Unit.Inches: targetDPI = 1f; break;
				case Unit.Points: targetDPI = 72f; break;
				case Unit.Picas: targetDPI = 6f; break;
			}
			SetScaleFactor(currentDpi / targetDPI);
			SetReferencePixelsPerUnit(m_ReferencePixelsPerUnit * targetDPI / m_DefaultSpriteDPI);
		}
		protected void SetScaleFactor(float scaleFactor) { if (m_Canvas != null) m_Canvas.scaleFactor = scaleFactor; }
		protected void SetReferencePixelsPerUnit(float referencePixelsPerUnit) { if (m_Canvas != null) m_Canvas.referencePixelsPerUnit = referencePixelsPerUnit; }
	}

	[AddComponentMenu("Event/Graphic Raycaster"), RequireComponent(typeof(Canvas))]
	public partial class GraphicRaycaster : BaseRaycaster
	{
		public enum BlockingObjects { None = 0, TwoD = 1, ThreeD = 2, All = 3 }
		[SerializeField] bool m_IgnoreReversedGraphics = true;
		[SerializeField] BlockingObjects m_BlockingObjects;
		[SerializeField] protected LayerMask m_BlockingMask = -1;
		protected GraphicRaycaster() { }
		public bool ignoreReversedGraphics { get => m_IgnoreReversedGraphics; set => m_IgnoreReversedGraphics = value; }
		public BlockingObjects blockingObjects { get => m_BlockingObjects; set => m_BlockingObjects = value; }
		public LayerMask blockingMask { get => m_BlockingMask; set => m_BlockingMask = value; }
		public override int sortOrderPriority { get { Canvas c = GetComponent<Canvas>(); return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay ? c.sortingOrder : base.sortOrderPriority; } }
		public override int renderOrderPriority { get { Canvas c = GetComponent<Canvas>(); return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay ? c.rootCanvas.renderOrder : base.renderOrderPriority; } }
		public override Camera eventCamera
		{
			get
			{
				Canvas c = GetComponent<Canvas>();
				if (c == null || c.renderMode == RenderMode.ScreenSpaceOverlay || (c.renderMode == RenderMode.ScreenSpaceCamera && c.worldCamera == null)) return null;
				return c.worldCamera != null ? c.worldCamera : Camera.main;
			}
		}
		public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
	}
}
