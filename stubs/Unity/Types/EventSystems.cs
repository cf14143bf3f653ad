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
		protected virtual void OnRectTransformDimensionsChange() { }
		protected virtual void OnBeforeTransformParentChanged() { }
		protected virtual void OnTransformParentChanged() { }
		protected virtual void OnDidApplyAnimationProperties() { }
		protected virtual void OnCanvasGroupChanged() { }
		protected virtual void OnCanvasHierarchyChanged() { }
		public virtual bool IsActive() => isActiveAndEnabled;
		public bool IsDestroyed() => this == null;
	}

	public enum MoveDirection { Left = 0, Up = 1, Right = 2, Down = 3, None = 4 }

	public interface IEventSystemHandler { }
	public interface IPointerMoveHandler : IEventSystemHandler { void OnPointerMove(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
	public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
	public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
	public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
	public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
	public interface IMoveHandler : IEventSystemHandler { void OnMove(AxisEventData eventData); }
	public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
	public interface ICancelHandler : IEventSystemHandler { void OnCancel(BaseEventData eventData); }

	public abstract partial class AbstractEventData
	{
		protected bool m_Used;
		public virtual void Reset() { m_Used = false; }
		public virtual void Use() { m_Used = true; }
		public virtual bool used => m_Used;
	}

	public partial class BaseEventData : AbstractEventData
	{
		readonly EventSystem m_EventSystem;
		public BaseEventData(EventSystem eventSystem) { m_EventSystem = eventSystem; }
		public BaseInputModule currentInputModule => m_EventSystem != null ? m_EventSystem.currentInputModule : null;
		public GameObject selectedObject
		{
			get => m_EventSystem != null ? m_EventSystem.currentSelectedGameObject : null;
			set { if (m_EventSystem != null) m_EventSystem.SetSelectedGameObject(value, this); }
		}
	}

	public partial class AxisEventData : BaseEventData
	{
		public AxisEventData(EventSystem eventSystem) : base(eventSystem) { moveVector = Vector2.zero; moveDir = MoveDirection.None; }
		public Vector2 moveVector { get; set; }
		public MoveDirection moveDir { get; set; }
	}

	public partial class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }
		public enum FramePressState { Pressed = 0, Released = 1, PressedAndReleased = 2, NotChanged = 3 }

		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
			eligibleForClick = false; pointerId = -1; position = Vector2.zero; delta = Vector2.zero; pressPosition = Vector2.zero;
			clickTime = 0f; clickCount = 0; scrollDelta = Vector2.zero; useDragThreshold = true; dragging = false; button = InputButton.Left;
			pressure = 1f;
		}

		public GameObject pointerEnter { get; set; }
		GameObject m_PointerPress;
		public GameObject lastPress { get; private set; }
		public GameObject rawPointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
		public GameObject pointerClick { get; set; }
		public RaycastResult pointerCurrentRaycast { get; set; }
		public RaycastResult pointerPressRaycast { get; set; }
		public List<GameObject> hovered = new List<GameObject>();
		public bool eligibleForClick { get; set; }
		public int displayIndex { get; set; }
		public int pointerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		[Obsolete] public Vector3 worldPosition { get; set; }
		[Obsolete] public Vector3 worldNormal { get; set; }
		public float clickTime { get; set; }
		public int clickCount { get; set; }
		public Vector2 scrollDelta { get; set; }
		public bool useDragThreshold { get; set; }
		public bool dragging { get; set; }
		public InputButton button { get; set; }
		public float pressure { get; set; }
		public float tangentialPressure { get; set; }
		public float altitudeAngle { get; set; }
		public float azimuthAngle { get; set; }
		public float twist { get; set; }
		public Vector2 tilt { get; set; }
		public Vector2 radius { get; set; }
		public Vector2 radiusVariance { get; set; }
		public bool fullyExited { get; set; }
		public bool reentered { get; set; }
		public Camera enterEventCamera => pointerCurrentRaycast.module != null ? pointerCurrentRaycast.module.eventCamera : null;
		public Camera pressEventCamera => pointerPressRaycast.module != null ? pointerPressRaycast.module.eventCamera : null;
		// Setting pointerPress keeps the previous one as lastPress, as in Unity.
		public GameObject pointerPress
		{
			get => m_PointerPress;
			set { if (m_PointerPress == value) return; lastPress = m_PointerPress; m_PointerPress = value; }
		}
		public bool IsPointerMoving() => delta.sqrMagnitude > 0f;
		public bool IsScrolling() => scrollDelta.sqrMagnitude > 0f;
		public override string ToString() => "<b>Position</b>: " + position + "\n<b>delta</b>: " + delta + "\n<b>eligibleForClick</b>: " + eligibleForClick + "\n<b>pointerEnter</b>: " + pointerEnter + "\n<b>pointerPress</b>: " + pointerPress + "\n<b>pointerDrag</b>: " + pointerDrag + "\n<b>Use Drag Threshold</b>: " + useDragThreshold;
	}

	public partial struct RaycastResult
	{
		GameObject m_GameObject;
		public GameObject gameObject { get => m_GameObject; set => m_GameObject = value; }
		public BaseRaycaster module;
		public float distance, index;
		public int depth, sortingLayer, sortingOrder, displayIndex;
		public Vector3 worldPosition, worldNormal;
		public Vector2 screenPosition;
		public bool isValid => module != null && module.IsActive();
		public void Clear() { this = default; }
		public override string ToString() => gameObject == null ? "" : "Name: " + gameObject + "\nmodule: " + module + "\ndistance: " + distance + "\ndepth: " + depth;
	}

	public abstract partial class BaseRaycaster : UIBehaviour
	{
		public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
		public abstract Camera eventCamera { get; }
		[Obsolete] public virtual int priority => 0;
		public virtual int sortOrderPriority => int.MinValue;
		public virtual int renderOrderPriority => int.MinValue;
		public BaseRaycaster rootRaycaster
		{
			get
			{
				BaseRaycaster root = this;
				for (Transform t = transform.parent; t != null; t = t.parent) { BaseRaycaster r = t.GetComponent<BaseRaycaster>(); if (r != null) root = r; }
				return root;
			}
		}
		public override string ToString() => "Name: " + gameObject + "\neventCamera: " + eventCamera;
	}

	[RequireComponent(typeof(Camera))]
	public partial class PhysicsRaycaster : BaseRaycaster
	{
		public override Camera eventCamera => GetComponent<Camera>();
		public int depth => eventCamera != null ? (int)eventCamera.depth : 0xFFFFFF;
		public int finalEventMask => eventCamera != null ? eventCamera.cullingMask & eventMask : 0;
		public LayerMask eventMask { get; set; } = -1;
		public int maxRayIntersections { get; set; }
		public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
	}

	[RequireComponent(typeof(Camera))]
	public partial class Physics2DRaycaster : PhysicsRaycaster { }

	public abstract partial class BaseInputModule : UIBehaviour
	{
		public EventSystem eventSystem => GetComponent<EventSystem>();
		BaseInput m_DefaultInput;
		public BaseInput input
		{
			get
			{
				if (inputOverride != null) return inputOverride;
				if (m_DefaultInput == null) { m_DefaultInput = GetComponent<BaseInput>(); if (m_DefaultInput == null) m_DefaultInput = gameObject.AddComponent<BaseInput>(); }
				return m_DefaultInput;
			}
		}
		public BaseInput inputOverride { get; set; }
		public abstract void Process();
		public virtual bool IsModuleSupported() => true;
		public virtual bool ShouldActivateModule() => enabled && gameObject.activeInHierarchy;
		public virtual void ActivateModule() { }
		public virtual void DeactivateModule() { }
		public virtual void UpdateModule() { }
		public virtual bool IsPointerOverGameObject(int pointerId) => false;
		protected static MoveDirection DetermineMoveDirection(float x, float y) => DetermineMoveDirection(x, y, 0.6f);
		protected static MoveDirection DetermineMoveDirection(float x, float y, float deadZone)
		{
			if (new Vector2(x, y).sqrMagnitude < deadZone * deadZone) return MoveDirection.None;
			if (Mathf.Abs(x) > Mathf.Abs(y)) return x > 0f ? MoveDirection.Right : MoveDirection.Left;
			return y > 0f ? MoveDirection.Up : MoveDirection.Down;
		}
		protected static RaycastResult FindFirstRaycast(List<RaycastResult> candidates)
		{
			foreach (RaycastResult r in candidates) if (r.gameObject != null) return r;
			return default;
		}
	}

	public partial class BaseInput : UIBehaviour
	{
		public virtual bool mousePresent => Input.mousePresent;
		public virtual Vector2 mousePosition => Input.mousePosition;
		public virtual Vector2 mouseScrollDelta => Input.mouseScrollDelta;
		public virtual bool touchSupported => Input.touchSupported;
		public virtual int touchCount => Input.touchCount;
		public virtual Touch GetTouch(int index) => Input.GetTouch(index);
		public virtual bool GetMouseButtonDown(int button) => Input.GetMouseButtonDown(button);
		public virtual bool GetMouseButtonUp(int button) => Input.GetMouseButtonUp(button);
		public virtual bool GetMouseButton(int button) => Input.GetMouseButton(button);
		public virtual float GetAxisRaw(string axisName) => Input.GetAxisRaw(axisName);
		public virtual bool GetButtonDown(string buttonName) => Input.GetButtonDown(buttonName);
	}

	public abstract partial class PointerInputModule : BaseInputModule
	{
		public const int kMouseLeftId = -1, kMouseRightId = -2, kMouseMiddleId = -3, kFakeTouchesId = -4;
	}

	// Does not poll input: tests deliver pointer events through ExecuteEvents or the handlers themselves.
	public partial class StandaloneInputModule : PointerInputModule
	{
		public string horizontalAxis { get; set; } = "Horizontal";
		public string verticalAxis { get; set; } = "Vertical";
		public string submitButton { get; set; } = "Submit";
		public string cancelButton { get; set; } = "Cancel";
		public float inputActionsPerSecond { get; set; } = 10f;
		public float repeatDelay { get; set; } = 0.5f;
		public bool forceModuleActive { get; set; }
		public override void Process() { }
	}

	public partial class EventSystem : UIBehaviour
	{
		static readonly List<EventSystem> s_Systems = new List<EventSystem>();
		GameObject m_Selected;
		bool m_Selecting;

		// The first enabled EventSystem (settable, as in Unity).
		public static EventSystem current
		{
			get { s_Systems.RemoveAll(s => s == null); return s_Systems.Count > 0 ? s_Systems[0] : null; }
			set
			{
				int i = s_Systems.IndexOf(value);
				if (i > 0) { s_Systems.RemoveAt(i); s_Systems.Insert(0, value); }
			}
		}

		// Test-facing: what IsPointerOverGameObject answers (false unless a test sets it).
		public bool pointerOverGameObject;

		public bool sendNavigationEvents { get; set; } = true;
		public int pixelDragThreshold { get; set; } = 10;
		public GameObject firstSelectedGameObject { get; set; }
		public GameObject currentSelectedGameObject => m_Selected;
		[Obsolete] public GameObject lastSelectedGameObject => null;
		public bool alreadySelecting => m_Selecting;
		public bool isFocused { get; set; } = true;
		public BaseInputModule currentInputModule => GetComponent<BaseInputModule>();

		public bool IsPointerOverGameObject() => pointerOverGameObject;
		public bool IsPointerOverGameObject(int pointerId) => pointerOverGameObject;

		public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));
		// Sends OnDeselect to the old selection and OnSelect to the new one.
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

		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) { raycastResults.Clear(); }
		public void UpdateModules() { }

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

		public static T ValidateEventData<T>(BaseEventData data) where T : class
		{
			if (!(data is T t)) throw new ArgumentException(string.Format("Invalid type: {0} passed to event expecting {1}", data?.GetType(), typeof(T)));
			return t;
		}

		public static EventFunction<IPointerMoveHandler> pointerMoveHandler { get; } = (h, d) => h.OnPointerMove(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get; } = (h, d) => h.OnPointerEnter(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IPointerExitHandler> pointerExitHandler { get; } = (h, d) => h.OnPointerExit(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, d) => h.OnPointerDown(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, d) => h.OnPointerUp(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, d) => h.OnPointerClick(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IInitializePotentialDragHandler> initializePotentialDrag { get; } = (h, d) => h.OnInitializePotentialDrag(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IBeginDragHandler> beginDragHandler { get; } = (h, d) => h.OnBeginDrag(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IDragHandler> dragHandler { get; } = (h, d) => h.OnDrag(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IEndDragHandler> endDragHandler { get; } = (h, d) => h.OnEndDrag(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IDropHandler> dropHandler { get; } = (h, d) => h.OnDrop(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IScrollHandler> scrollHandler { get; } = (h, d) => h.OnScroll(ValidateEventData<PointerEventData>(d));
		public static EventFunction<IUpdateSelectedHandler> updateSelectedHandler { get; } = (h, d) => h.OnUpdateSelected(d);
		public static EventFunction<ISelectHandler> selectHandler { get; } = (h, d) => h.OnSelect(d);
		public static EventFunction<IDeselectHandler> deselectHandler { get; } = (h, d) => h.OnDeselect(d);
		public static EventFunction<IMoveHandler> moveHandler { get; } = (h, d) => h.OnMove(ValidateEventData<AxisEventData>(d));
		public static EventFunction<ISubmitHandler> submitHandler { get; } = (h, d) => h.OnSubmit(d);
		public static EventFunction<ICancelHandler> cancelHandler { get; } = (h, d) => h.OnCancel(d);

		// Components of the object that implement T and are active and enabled (non-Behaviours always count).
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

		// Runs on the first object from root upwards that handles T; returns it (or null).
		public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
		{
			for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
				if (Execute(t.gameObject, eventData, callbackFunction)) return t.gameObject;
			return null;
		}

		public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler => Handlers<T>(go).Count > 0;
		public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
		{
			for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
				if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
			return null;
		}
	}

	public enum EventTriggerType
	{
		PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4, Drag = 5, Drop = 6, Scroll = 7,
		UpdateSelected = 8, Select = 9, Deselect = 10, Move = 11, InitializePotentialDrag = 12, BeginDrag = 13, EndDrag = 14, Submit = 15, Cancel = 16
	}

	public partial class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler,
		IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler, IScrollHandler,
		IUpdateSelectedHandler, ISelectHandler, IDeselectHandler, IMoveHandler, ISubmitHandler, ICancelHandler
	{
		[Serializable] public partial class TriggerEvent : UnityEvent<BaseEventData> { }

		[Serializable]
		public partial class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent();
		}

		[SerializeField] List<Entry> m_Delegates;
		protected EventTrigger() { }
		public List<Entry> triggers { get => m_Delegates ??= new List<Entry>(); set => m_Delegates = value; }
		[Obsolete] public List<Entry> delegates { get => triggers; set => triggers = value; }

		void Execute(EventTriggerType id, BaseEventData eventData)
		{
			foreach (Entry e in triggers.ToArray())
				if (e.eventID == id && e.callback != null) e.callback.Invoke(eventData);
		}
		public virtual void OnPointerEnter(PointerEventData eventData) => Execute(EventTriggerType.PointerEnter, eventData);
		public virtual void OnPointerExit(PointerEventData eventData) => Execute(EventTriggerType.PointerExit, eventData);
		public virtual void OnDrag(PointerEventData eventData) => Execute(EventTriggerType.Drag, eventData);
		public virtual void OnDrop(PointerEventData eventData) => Execute(EventTriggerType.Drop, eventData);
		public virtual void OnPointerDown(PointerEventData eventData) => Execute(EventTriggerType.PointerDown, eventData);
		public virtual void OnPointerUp(PointerEventData eventData) => Execute(EventTriggerType.PointerUp, eventData);
		public virtual void OnPointerClick(PointerEventData eventData) => Execute(EventTriggerType.PointerClick, eventData);
		public virtual void OnSelect(BaseEventData eventData) => Execute(EventTriggerType.Select, eventData);
		public virtual void OnDeselect(BaseEventData eventData) => Execute(EventTriggerType.Deselect, eventData);
		public virtual void OnScroll(PointerEventData eventData) => Execute(EventTriggerType.Scroll, eventData);
		public virtual void OnMove(AxisEventData eventData) => Execute(EventTriggerType.Move, eventData);
		public virtual void OnUpdateSelected(BaseEventData eventData) => Execute(EventTriggerType.UpdateSelected, eventData);
		public virtual void OnInitializePotentialDrag(PointerEventData eventData) => Execute(EventTriggerType.InitializePotentialDrag, eventData);
		public virtual void OnBeginDrag(PointerEventData eventData) => Execute(EventTriggerType.BeginDrag, eventData);
		public virtual void OnEndDrag(PointerEventData eventData) => Execute(EventTriggerType.EndDrag, eventData);
		public virtual void OnSubmit(BaseEventData eventData) => Execute(EventTriggerType.Submit, eventData);
		public virtual void OnCancel(BaseEventData eventData) => Execute(EventTriggerType.Cancel, eventData);
	}
}
