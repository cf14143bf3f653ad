// Stand-in for the Unity engine (Canvas, CanvasGroup, CanvasRenderer, RectTransformUtility): plain state, no rendering; screen <-> rect maths.

namespace UnityEngine
{
	[RequireComponent(typeof(RectTransform)), DisallowMultipleComponent]
	public partial class Canvas : Behaviour
	{
		/// <summary>
		/// The body is empty here; Unity rebuilds pending canvas layout and geometry.
		/// </summary>
		public static void ForceUpdateCanvases() { }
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
