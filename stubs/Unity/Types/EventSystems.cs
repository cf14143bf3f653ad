// Stand-in for the Unity engine (UnityEngine.EventSystems): event data, handler interfaces and ExecuteEvents; no input polling, raycasts find nothing.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public abstract partial class UIBehaviour : MonoBehaviour
	{
		protected UIBehaviour() { }
		protected virtual void Awake() { }
		protected virtual void OnEnable() { }
		protected virtual void OnDisable() { }
	}

	public interface IEventSystemHandler { }
	public interface IPointerEnterHandler : IEventSystemHandler { }
	public interface IPointerExitHandler : IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { }
	public interface IPointerUpHandler : IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { }
	public interface IInitializePotentialDragHandler : IEventSystemHandler { }
	public interface IBeginDragHandler : IEventSystemHandler { }
	public interface IDragHandler : IEventSystemHandler { }
	public interface IEndDragHandler : IEventSystemHandler { }
	public interface IScrollHandler : IEventSystemHandler { }
	public interface ISelectHandler : IEventSystemHandler { }
	public interface IDeselectHandler : IEventSystemHandler { }
	public interface IMoveHandler : IEventSystemHandler { }
	public interface ISubmitHandler : IEventSystemHandler { }

	public abstract partial class AbstractEventData { }

	public partial class BaseEventData : AbstractEventData
	{
		readonly EventSystem m_EventSystem;
		public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
	}

	public partial class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public partial class EventSystem : UIBehaviour
	{
		static readonly List<EventSystem> s_Systems = new List<EventSystem>();

		public static EventSystem current { get { s_Systems.RemoveAll(s => s == null); return s_Systems.Count > 0 ? s_Systems[0] : null; } }

		public bool pointerOverGameObject;
		/// <summary>
		/// Returns whatever the public field holds; Unity asks the current input module whether the
		/// pointer is over an object.
		/// </summary>
		public bool IsPointerOverGameObject() => pointerOverGameObject;

		protected override void OnEnable() { base.OnEnable(); if (!s_Systems.Contains(this)) s_Systems.Add(this); }
		protected override void OnDisable() { s_Systems.Remove(this); base.OnDisable(); }
	}
}
