// Stand-in for the Unity engine (UnityEngine.EventSystems): event data, handler interfaces and ExecuteEvents; no input polling, raycasts find nothing.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public abstract partial class UIBehaviour : MonoBehaviour
	{
		protected UIBehaviour() { }
		protected virtual void Awake() { }
		protected virtual void OnEnable() { }
		protected virtual void Start() { }
		protected virtual void OnDisable() { }
		protected virtual void OnDestroy() { }
		protected virtual void OnValidate() { }
		protected virtual void Reset() { }
		public virtual bool IsActive() => isActiveAndEnabled;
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
	public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
	public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
	public interface IMoveHandler : IEventSystemHandler { }
	public interface ISubmitHandler : IEventSystemHandler { }

	public abstract partial class AbstractEventData
	{
		protected bool m_Used;
		public virtual void Reset() { m_Used = false; }
	}

	public partial class BaseEventData : AbstractEventData
	{
		readonly EventSystem m_EventSystem;
		public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
	}

	public partial class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }

		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
			eligibleForClick = false; pointerId = -1; position = Vector2.zero; delta = Vector2.zero; pressPosition = Vector2.zero;
			clickTime = 0f; clickCount = 0; scrollDelta = Vector2.zero; useDragThreshold = true; dragging = false; button = InputButton.Left;
			pressure = 1f;
		}

		public GameObject pointerEnter { get; set; }
		GameObject m_PointerPress;
		public GameObject lastPress { get; private set; }
		public GameObject pointerDrag { get; set; }
		public bool eligibleForClick { get; set; }
		public int pointerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public float clickTime { get; set; }
		public int clickCount { get; set; }
		public Vector2 scrollDelta { get; set; }
		public bool useDragThreshold { get; set; }
		public bool dragging { get; set; }
		public InputButton button { get; set; }
		public float pressure { get; set; }
		public GameObject pointerPress
		{
			get => m_PointerPress;
			set { if (m_PointerPress == value) return; lastPress = m_PointerPress; m_PointerPress = value; }
		}
		public override string ToString() => "<b>Position</b>: " + position + "\n<b>delta</b>: " + delta + "\n<b>eligibleForClick</b>: " + eligibleForClick + "\n<b>pointerEnter</b>: " + pointerEnter + "\n<b>pointerPress</b>: " + pointerPress + "\n<b>pointerDrag</b>: " + pointerDrag + "\n<b>Use Drag Threshold</b>: " + useDragThreshold;
	}

	public partial class EventSystem : UIBehaviour
	{
		static readonly List<EventSystem> s_Systems = new List<EventSystem>();
		GameObject m_Selected;
		bool m_Selecting;

		public static EventSystem current
		{
			get { s_Systems.RemoveAll(s => s == null); return s_Systems.Count > 0 ? s_Systems[0] : null; }
			set
			{
				int i = s_Systems.IndexOf(value);
				if (i > 0) { s_Systems.RemoveAt(i); s_Systems.Insert(0, value); }
			}
		}

		public bool pointerOverGameObject;
		public GameObject firstSelectedGameObject { get; set; }
		public GameObject currentSelectedGameObject => m_Selected;

		public bool IsPointerOverGameObject() => pointerOverGameObject;

		public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));
		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
		{
			if (m_Selecting) { Debug.LogError("Attempting to select " + selected + "while already selecting an object."); return; }
			m_Selecting = true;
			if (selected != m_Selected)
			{
				ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.deselectHandler);
				m_Selected = selected;
				ExecuteEvents.Execute(m_Selected, pointer, ExecuteEvents.selectHandler);
			}
			m_Selecting = false;
		}

		protected override void OnEnable() { base.OnEnable(); if (!s_Systems.Contains(this)) s_Systems.Add(this); }
		protected override void OnDisable() { s_Systems.Remove(this); base.OnDisable(); }
		protected override void Start()
		{
			base.Start();
			if (firstSelectedGameObject != null && m_Selected == null) SetSelectedGameObject(firstSelectedGameObject);
		}
		public override string ToString() => "<b>Selected:</b>" + currentSelectedGameObject;
	}

	public static partial class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
		public static EventFunction<ISelectHandler> selectHandler { get; } = (h, d) => h.OnSelect(d);
		public static EventFunction<IDeselectHandler> deselectHandler { get; } = (h, d) => h.OnDeselect(d);

		static List<T> Handlers<T>(GameObject go) where T : IEventSystemHandler
		{
			var list = new List<T>();
			if (go == null || !go.activeInHierarchy) return list;
			foreach (Component c in go.GetComponents<Component>())
				if (c is T h && (!(c is Behaviour b) || b.isActiveAndEnabled)) list.Add(h);
			return list;
		}

		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			List<T> handlers = Handlers<T>(target);
			foreach (T h in handlers)
			{
				try { functor(h, eventData); }
				catch (Exception e) { Debug.LogException(e); }
			}
			return handlers.Count > 0;
		}
	}
}
