// Stand-in for the Unity engine (UnityEngine.UI graphics: Graphic, Image, RawImage, Text, masks, mesh effects): plain state, no rendering or layout.
using System;
using System.Collections;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// This interface declares no members in this stub, while Unity's ICanvasElement requires
	/// Rebuild, LayoutComplete, GraphicUpdateComplete, IsDestroyed and transform.
	/// </summary>
	public interface ICanvasElement { }

	[DisallowMultipleComponent, RequireComponent(typeof(RectTransform)), RequireComponent(typeof(CanvasRenderer))]
	public abstract partial class Graphic : UIBehaviour, ICanvasElement
	{
		static Material s_DefaultUI;
		[SerializeField] protected Material m_Material;
		CanvasRenderer m_CanvasRenderer;
		Coroutine m_ColorTween;

		protected Graphic() { }

		public virtual Color color { get; set; } = Color.white;
		public virtual bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform => transform as RectTransform;
		public CanvasRenderer canvasRenderer => m_CanvasRenderer != null ? m_CanvasRenderer : m_CanvasRenderer = GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
		public virtual Material material { get => m_Material != null ? m_Material : s_DefaultUI ??= Canvas.GetDefaultCanvasMaterial(); set => m_Material = value; }

		public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) => CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
		public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
		{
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

	public abstract partial class MaskableGraphic : Graphic { }

	public partial class Image : MaskableGraphic, ILayoutElement, ICanvasRaycastFilter
	{
		public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
		[SerializeField] float m_FillAmount = 1f;
		protected Image() { }
		public Sprite sprite { get; set; }
		public Type type { get; set; }
		public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
	}

	public partial class Text : MaskableGraphic, ILayoutElement
	{
		[SerializeField] protected string m_Text = "";
		protected Text() { }
		public virtual string text { get => m_Text; set => m_Text = string.IsNullOrEmpty(value) ? "" : value; }
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public HorizontalWrapMode horizontalOverflow { get; set; }
	}

	[ExecuteAlways]
	public abstract partial class BaseMeshEffect : UIBehaviour { protected BaseMeshEffect() { } }
	public partial class Shadow : BaseMeshEffect { protected Shadow() { } }
	public partial class Outline : Shadow { protected Outline() { } }
}
