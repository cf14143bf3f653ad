// Stand-in for the Unity engine (UnityEngine.UI graphics: Graphic, Image, RawImage, Text, masks, mesh effects): plain state, no rendering or layout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{

	public interface ICanvasElement
	{
	}
	public interface IClippable
	{
	}
	public interface IMaskable { }
	public interface IMaterialModifier { }
	public interface IMeshModifier
	{
	}

	[DisallowMultipleComponent, RequireComponent(typeof(RectTransform)), RequireComponent(typeof(CanvasRenderer))]
	public abstract partial class Graphic : UIBehaviour, ICanvasElement
	{
		static Material s_DefaultUI;
		[SerializeField] protected Material m_Material;
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] bool m_RaycastTarget = true;
		CanvasRenderer m_CanvasRenderer;
		Coroutine m_ColorTween;

		protected Graphic() { }

		public static Material defaultGraphicMaterial => s_DefaultUI ??= Canvas.GetDefaultCanvasMaterial();
		public virtual Color color { get => m_Color; set { if (m_Color.Equals(value)) return; m_Color = value; SetVerticesDirty(); } }
		public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
		public RectTransform rectTransform => transform as RectTransform;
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

		public int verticesDirtyCount { get; private set; }
		public int layoutDirtyCount { get; private set; }
		public int materialDirtyCount { get; private set; }
		public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
		public virtual void SetLayoutDirty() { layoutDirtyCount++; }
		public virtual void SetVerticesDirty() { verticesDirtyCount++; }
		public virtual void SetMaterialDirty() { materialDirtyCount++; }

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
	}

	public partial class Image : MaskableGraphic, ILayoutElement, ICanvasRaycastFilter
	{
		public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }

		[SerializeField] Sprite m_Sprite;
		Sprite m_OverrideSprite;
		[SerializeField] Type m_Type = Type.Simple;
		[SerializeField] float m_FillAmount = 1f;

		protected Image() { }
		public Sprite sprite { get => m_Sprite; set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
		public Sprite overrideSprite { get => activeSprite; set { if (m_OverrideSprite == value) return; m_OverrideSprite = value; SetAllDirty(); } }
		Sprite activeSprite => m_OverrideSprite != null ? m_OverrideSprite : m_Sprite;
		public Type type { get => m_Type; set { if (m_Type == value) return; m_Type = value; SetVerticesDirty(); } }
		public float fillAmount { get => m_FillAmount; set { float v = Mathf.Clamp01(value); if (m_FillAmount == v) return; m_FillAmount = v; SetVerticesDirty(); } }
		public override Material material { get => base.material; set => base.material = value; }
	}

	public partial class Text : MaskableGraphic, ILayoutElement
	{
		[SerializeField] protected string m_Text = "";
		[SerializeField] Font m_Font;
		[SerializeField] int m_FontSize = 14;
		[SerializeField] HorizontalWrapMode m_HorizontalOverflow;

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
		public HorizontalWrapMode horizontalOverflow { get => m_HorizontalOverflow; set { m_HorizontalOverflow = value; SetVerticesDirty(); SetLayoutDirty(); } }
	}

	[ExecuteAlways]
	public abstract partial class BaseMeshEffect : UIBehaviour, IMeshModifier
	{
		protected BaseMeshEffect() { }
		protected Graphic graphic => GetComponent<Graphic>();
		protected override void OnEnable() { base.OnEnable(); Graphic g = graphic; if (g != null) g.SetVerticesDirty(); }
		protected override void OnDisable() { Graphic g = graphic; if (g != null) g.SetVerticesDirty(); base.OnDisable(); }
	}

	public partial class Shadow : BaseMeshEffect
	{
		protected Shadow() { }
	}

	public partial class Outline : Shadow
	{
		protected Outline() { }
	}
}
