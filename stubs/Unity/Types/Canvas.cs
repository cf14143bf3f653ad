// Stand-in for the Unity engine (Canvas, CanvasGroup, CanvasRenderer, RectTransformUtility): plain state, no rendering; screen <-> rect maths.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

	[RequireComponent(typeof(RectTransform)), DisallowMultipleComponent]
	public partial class Canvas : Behaviour
	{
		public delegate void WillRenderCanvases();
		public static event WillRenderCanvases preWillRenderCanvases;
		public static event WillRenderCanvases willRenderCanvases;

		public RenderMode renderMode { get; set; }
		public float scaleFactor { get; set; } = 1f;
		public float referencePixelsPerUnit { get; set; } = 100f;
		public bool isRootCanvas => transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null;

		public static void ForceUpdateCanvases() { preWillRenderCanvases?.Invoke(); willRenderCanvases?.Invoke(); }
		public static Material GetDefaultCanvasMaterial() => new Material(Shader.Find("UI/Default"));
	}

	public interface ICanvasRaycastFilter { }

	public partial class CanvasGroup : Behaviour, ICanvasRaycastFilter
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}

	public partial class CanvasRenderer : Component
	{
		Color m_Color = Color.white;

		public void SetAlpha(float alpha) => m_Color.a = alpha;
		public void SetColor(Color color) => m_Color = color;
		public Color GetColor() => m_Color;
	}
}
