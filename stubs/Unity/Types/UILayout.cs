// Stand-in for the Unity engine (UnityEngine.UI layout, CanvasScaler, GraphicRaycaster): plain fields, no layout engine, raycasts find nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public interface ILayoutElement { }
	public interface ILayoutController { }
	public interface ILayoutGroup : ILayoutController { }

	[RequireComponent(typeof(Canvas)), ExecuteAlways, DisallowMultipleComponent]
	public partial class CanvasScaler : UIBehaviour
	{
		protected CanvasScaler() { }
		public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
	}
}
