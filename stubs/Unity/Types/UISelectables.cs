// Stand-in for the Unity engine (UnityEngine.UI selectables: Selectable, Button, Toggle, Slider, Scrollbar, InputField, Dropdown): plain state and Unity's value rules; no rendering.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[Serializable]
	public partial struct ColorBlock : IEquatable<ColorBlock>
	{
		public Color normalColor { get; set; }
		public Color highlightedColor { get; set; }
		public Color pressedColor { get; set; }
		public Color selectedColor { get; set; }
		public Color disabledColor { get; set; }
		public float colorMultiplier { get; set; }
		public float fadeDuration { get; set; }
		public static ColorBlock defaultColorBlock => new ColorBlock
		{
			normalColor = new Color32(255, 255, 255, 255), highlightedColor = new Color32(245, 245, 245, 255), pressedColor = new Color32(200, 200, 200, 255),
			selectedColor = new Color32(245, 245, 245, 255), disabledColor = new Color32(200, 200, 200, 128), colorMultiplier = 1f, fadeDuration = 0.1f
		};
		public bool Equals(ColorBlock o) => normalColor == o.normalColor && highlightedColor == o.highlightedColor && pressedColor == o.pressedColor && selectedColor == o.selectedColor && disabledColor == o.disabledColor && colorMultiplier == o.colorMultiplier && fadeDuration == o.fadeDuration;
		public override bool Equals(object obj) => obj is ColorBlock c && Equals(c);
		public override int GetHashCode() => normalColor.GetHashCode();
		public static bool operator ==(ColorBlock a, ColorBlock b) => a.Equals(b);
		public static bool operator !=(ColorBlock a, ColorBlock b) => !a.Equals(b);
	}

	[Serializable]
	public partial struct SpriteState : IEquatable<SpriteState>
	{
		public Sprite highlightedSprite { get; set; }
		public Sprite pressedSprite { get; set; }
		public Sprite selectedSprite { get; set; }
		public Sprite disabledSprite { get; set; }
		public bool Equals(SpriteState o) => highlightedSprite == o.highlightedSprite && pressedSprite == o.pressedSprite && selectedSprite == o.selectedSprite && disabledSprite == o.disabledSprite;
	}

	[Serializable]
	public partial struct Navigation : IEquatable<Navigation>
	{
		[Flags] public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
		public Mode mode { get; set; }
		public bool wrapAround { get; set; }
		public Selectable selectOnUp { get; set; }
		public Selectable selectOnDown { get; set; }
		public Selectable selectOnLeft { get; set; }
		public Selectable selectOnRight { get; set; }
		public static Navigation defaultNavigation => new Navigation { mode = Mode.Automatic };
		public bool Equals(Navigation o) => mode == o.mode && selectOnUp == o.selectOnUp && selectOnDown == o.selectOnDown && selectOnLeft == o.selectOnLeft && selectOnRight == o.selectOnRight;
	}

	[Serializable]
	public partial class AnimationTriggers
	{
		public string normalTrigger { get; set; } = "Normal";
		public string highlightedTrigger { get; set; } = "Highlighted";
		public string pressedTrigger { get; set; } = "Pressed";
		public string selectedTrigger { get; set; } = "Selected";
		public string disabledTrigger { get; set; } = "Disabled";
	}

	[ExecuteAlways, SelectionBase, DisallowMultipleComponent]
	public partial class Selectable : UIBehaviour, IMoveHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
	{
		public enum Transition { None = 0, ColorTint = 1, SpriteSwap = 2, Animation = 3 }
		protected enum SelectionState { Normal = 0, Highlighted = 1, Pressed = 2, Selected = 3, Disabled = 4 }

		protected static Selectable[] s_Selectables = new Selectable[10];
		protected static int s_SelectableCount;
		static readonly List<Selectable> s_List = new List<Selectable>();

		[SerializeField] Navigation m_Navigation = Navigation.defaultNavigation;
		[SerializeField] Transition m_Transition = Transition.ColorTint;
		[SerializeField] ColorBlock m_Colors = ColorBlock.defaultColorBlock;
		[SerializeField] SpriteState m_SpriteState;
		[SerializeField] AnimationTriggers m_AnimationTriggers = new AnimationTriggers();
		[SerializeField] bool m_Interactable = true;
		[SerializeField] Graphic m_TargetGraphic;
		bool m_GroupsAllowInteraction = true;

		protected Selectable() { }

		public static Selectable[] allSelectablesArray { get { s_List.RemoveAll(s => s == null); return s_List.ToArray(); } }
		public static int allSelectableCount { get { s_List.RemoveAll(s => s == null); return s_List.Count; } }
		[Obsolete] public static List<Selectable> allSelectables { get { s_List.RemoveAll(s => s == null); return new List<Selectable>(s_List); } }
		public static int AllSelectablesNoAlloc(Selectable[] selectables)
		{
			Selectable[] all = allSelectablesArray;
			int n = Math.Min(selectables.Length, all.Length);
			Array.Copy(all, selectables, n);
			return n;
		}

		public Navigation navigation { get => m_Navigation; set { m_Navigation = value; OnSetProperty(); } }
		public Transition transition { get => m_Transition; set { m_Transition = value; OnSetProperty(); } }
		public ColorBlock colors { get => m_Colors; set { m_Colors = value; OnSetProperty(); } }
		public SpriteState spriteState { get => m_SpriteState; set { m_SpriteState = value; OnSetProperty(); } }
		public AnimationTriggers animationTriggers { get => m_AnimationTriggers; set { m_AnimationTriggers = value; OnSetProperty(); } }
		public Graphic targetGraphic { get => m_TargetGraphic; set { m_TargetGraphic = value; OnSetProperty(); } }
		public bool interactable
		{
			get => m_Interactable;
			set
			{
				if (m_Interactable == value) return;
				m_Interactable = value;
				if (!m_Interactable && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject) EventSystem.current.SetSelectedGameObject(null);
				OnSetProperty();
			}
		}
		public Image image { get => m_TargetGraphic as Image; set => m_TargetGraphic = value; }
		public Animator animator => GetComponent<Animator>();

		protected bool isPointerInside { get; set; }
		protected bool isPointerDown { get; set; }
		protected bool hasSelection { get; set; }

		// Interactable, and every CanvasGroup above allows interaction (up to one that ignores its parents).
		public virtual bool IsInteractable() => m_GroupsAllowInteraction && m_Interactable;
		bool GroupsAllow()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				CanvasGroup g = t.GetComponent<CanvasGroup>();
				if (g != null && g.enabled) { if (!g.interactable) return false; if (g.ignoreParentGroups) break; }
			}
			return true;
		}
		protected override void OnCanvasGroupChanged()
		{
			bool allow = GroupsAllow();
			if (allow == m_GroupsAllowInteraction) return;
			m_GroupsAllowInteraction = allow;
			OnSetProperty();
		}

		protected SelectionState currentSelectionState
		{
			get
			{
				m_GroupsAllowInteraction = GroupsAllow();
				if (!IsInteractable()) return SelectionState.Disabled;
				if (isPointerDown) return SelectionState.Pressed;
				if (hasSelection) return SelectionState.Selected;
				if (isPointerInside) return SelectionState.Highlighted;
				return SelectionState.Normal;
			}
		}

		void OnSetProperty() { if (isActiveAndEnabled) DoStateTransition(currentSelectionState, false); }

		protected override void Awake() { base.Awake(); if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>(); }
		protected override void OnEnable()
		{
			base.OnEnable();
			if (!s_List.Contains(this)) s_List.Add(this);
			s_SelectableCount = s_List.Count;
			if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject) hasSelection = true;
			isPointerDown = false;
			m_GroupsAllowInteraction = GroupsAllow();
			DoStateTransition(currentSelectionState, true);
		}
		protected override void OnDisable()
		{
			s_List.Remove(this);
			s_SelectableCount = s_List.Count;
			InstantClearState();
			base.OnDisable();
		}
		protected override void OnTransformParentChanged() { base.OnTransformParentChanged(); OnCanvasGroupChanged(); }
		protected override void OnDidApplyAnimationProperties() { OnSetProperty(); }

		protected virtual void InstantClearState()
		{
			isPointerInside = false; isPointerDown = false; hasSelection = false;
			switch (m_Transition)
			{
				case Transition.ColorTint: StartColorTween(Color.white, true); break;
				case Transition.SpriteSwap: DoSpriteSwap(null); break;
				case Transition.Animation: TriggerAnimation(m_AnimationTriggers.normalTrigger); break;
			}
		}

		protected virtual void DoStateTransition(SelectionState state, bool instant)
		{
			if (!gameObject.activeInHierarchy) return;
			Color tint; Sprite sprite; string trigger;
			switch (state)
			{
				case SelectionState.Highlighted: tint = m_Colors.highlightedColor; sprite = m_SpriteState.highlightedSprite; trigger = m_AnimationTriggers.highlightedTrigger; break;
				case SelectionState.Pressed: tint = m_Colors.pressedColor; sprite = m_SpriteState.pressedSprite; trigger = m_AnimationTriggers.pressedTrigger; break;
				case SelectionState.Selected: tint = m_Colors.selectedColor; sprite = m_SpriteState.selectedSprite; trigger = m_AnimationTriggers.selectedTrigger; break;
				case SelectionState.Disabled: tint = m_Colors.disabledColor; sprite = m_SpriteState.disabledSprite; trigger = m_AnimationTriggers.disabledTrigger; break;
				default: tint = m_Colors.normalColor; sprite = null; trigger = m_AnimationTriggers.normalTrigger; break;
			}
			switch (m_Transition)
			{
				case Transition.ColorTint: StartColorTween(tint * m_Colors.colorMultiplier, instant); break;
				case Transition.SpriteSwap: DoSpriteSwap(sprite); break;
				case Transition.Animation: TriggerAnimation(trigger); break;
			}
		}
		void StartColorTween(Color targetColor, bool instant) { if (m_TargetGraphic != null) m_TargetGraphic.CrossFadeColor(targetColor, instant ? 0f : m_Colors.fadeDuration, true, true); }
		void DoSpriteSwap(Sprite newSprite) { if (image != null) image.overrideSprite = newSprite; }
		void TriggerAnimation(string triggername)
		{
			Animator a = animator;
			if (m_Transition != Transition.Animation || a == null || !a.isActiveAndEnabled || a.runtimeAnimatorController == null || string.IsNullOrEmpty(triggername)) return;
			a.ResetTrigger(m_AnimationTriggers.normalTrigger); a.ResetTrigger(m_AnimationTriggers.highlightedTrigger); a.ResetTrigger(m_AnimationTriggers.pressedTrigger);
			a.ResetTrigger(m_AnimationTriggers.selectedTrigger); a.ResetTrigger(m_AnimationTriggers.disabledTrigger);
			a.SetTrigger(triggername);
		}
		void EvaluateAndTransitionToSelectionState() { if (IsActive() && IsInteractable()) DoStateTransition(currentSelectionState, false); }

		protected bool IsHighlighted() => IsActive() && IsInteractable() && isPointerInside && !isPointerDown && !hasSelection;
		protected bool IsPressed() => IsActive() && IsInteractable() && isPointerDown;

		public virtual void Select()
		{
			EventSystem es = EventSystem.current;
			if (es == null || es.alreadySelecting) return;
			es.SetSelectedGameObject(gameObject);
		}

		// Explicit navigation answers its target; automatic navigation answers nothing (no layout to search).
		public virtual Selectable FindSelectable(Vector3 dir) => null;
		public virtual Selectable FindSelectableOnLeft() => m_Navigation.mode == Navigation.Mode.Explicit ? m_Navigation.selectOnLeft : null;
		public virtual Selectable FindSelectableOnRight() => m_Navigation.mode == Navigation.Mode.Explicit ? m_Navigation.selectOnRight : null;
		public virtual Selectable FindSelectableOnUp() => m_Navigation.mode == Navigation.Mode.Explicit ? m_Navigation.selectOnUp : null;
		public virtual Selectable FindSelectableOnDown() => m_Navigation.mode == Navigation.Mode.Explicit ? m_Navigation.selectOnDown : null;
		public virtual void OnMove(AxisEventData eventData)
		{
			Selectable next = null;
			switch (eventData.moveDir)
			{
				case MoveDirection.Right: next = FindSelectableOnRight(); break;
				case MoveDirection.Up: next = FindSelectableOnUp(); break;
				case MoveDirection.Left: next = FindSelectableOnLeft(); break;
				case MoveDirection.Down: next = FindSelectableOnDown(); break;
			}
			if (next != null && next.IsActive()) { eventData.selectedObject = next.gameObject; }
		}

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			if (IsInteractable() && m_Navigation.mode != Navigation.Mode.None && EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject, eventData);
			isPointerDown = true;
			EvaluateAndTransitionToSelectionState();
		}
		public virtual void OnPointerUp(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			isPointerDown = false;
			EvaluateAndTransitionToSelectionState();
		}
		public virtual void OnPointerEnter(PointerEventData eventData) { isPointerInside = true; EvaluateAndTransitionToSelectionState(); }
		public virtual void OnPointerExit(PointerEventData eventData) { isPointerInside = false; EvaluateAndTransitionToSelectionState(); }
		public virtual void OnSelect(BaseEventData eventData) { hasSelection = true; EvaluateAndTransitionToSelectionState(); }
		public virtual void OnDeselect(BaseEventData eventData) { hasSelection = false; EvaluateAndTransitionToSelectionState(); }
	}

	public partial class Button : Selectable, IPointerClickHandler, ISubmitHandler
	{
		[Serializable] public partial class ButtonClickedEvent : UnityEvent { }
		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		protected Button() { }
		public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }

		// Clicks only while active and interactable, as in Unity.
		void Press()
		{
			if (!IsActive() || !IsInteractable()) return;
			m_OnClick.Invoke();
		}
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			Press();
		}
		public virtual void OnSubmit(BaseEventData eventData)
		{
			Press();
			if (!IsActive() || !IsInteractable()) return;
			DoStateTransition(SelectionState.Pressed, false);
		}
	}

	public partial class Toggle : Selectable, IPointerClickHandler, ISubmitHandler, ICanvasElement
	{
		public enum ToggleTransition { None = 0, Fade = 1 }
		[Serializable] public partial class ToggleEvent : UnityEvent<bool> { }

		public ToggleTransition toggleTransition = ToggleTransition.Fade;
		public Graphic graphic;
		[SerializeField] ToggleGroup m_Group;
		public ToggleEvent onValueChanged = new ToggleEvent();
		[SerializeField] bool m_IsOn;

		protected Toggle() { }

		public ToggleGroup group { get => m_Group; set { SetToggleGroup(value, true); PlayEffect(true); } }
		public bool isOn { get => m_IsOn; set => Set(value, true); }
		public void SetIsOnWithoutNotify(bool value) => Set(value, false);

		void SetToggleGroup(ToggleGroup newGroup, bool setMemberValue)
		{
			if (m_Group != null) m_Group.UnregisterToggle(this);
			if (setMemberValue) m_Group = newGroup;
			if (newGroup != null && IsActive()) newGroup.RegisterToggle(this);
			if (newGroup != null && m_IsOn && IsActive()) newGroup.NotifyToggleOn(this);
		}

		// In an active group, turning on turns the others off; the last one stays on unless the group allows switch-off.
		void Set(bool value, bool sendCallback)
		{
			if (m_IsOn == value) return;
			m_IsOn = value;
			if (m_Group != null && m_Group.isActiveAndEnabled && IsActive())
			{
				if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
				{
					m_IsOn = true;
					m_Group.NotifyToggleOn(this, sendCallback);
				}
			}
			PlayEffect(toggleTransition == ToggleTransition.None);
			if (sendCallback) onValueChanged.Invoke(m_IsOn);
		}

		void PlayEffect(bool instant)
		{
			if (graphic == null) return;
			graphic.CrossFadeAlpha(m_IsOn ? 1f : 0f, instant ? 0f : 0.1f, true);
		}

		void InternalToggle()
		{
			if (!IsActive() || !IsInteractable()) return;
			isOn = !isOn;
		}
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			InternalToggle();
		}
		public virtual void OnSubmit(BaseEventData eventData) => InternalToggle();

		public virtual void Rebuild(CanvasUpdate executing) { }
		public virtual void LayoutComplete() { }
		public virtual void GraphicUpdateComplete() { }

		protected override void OnEnable() { base.OnEnable(); SetToggleGroup(m_Group, false); PlayEffect(true); }
		protected override void OnDisable() { SetToggleGroup(null, false); base.OnDisable(); }
		protected override void Start() { base.Start(); PlayEffect(true); }
		protected override void OnDidApplyAnimationProperties()
		{
			if (graphic != null)
			{
				bool oldValue = !Mathf.Approximately(graphic.canvasRenderer.GetColor().a, 0f);
				if (m_IsOn != oldValue) { m_IsOn = oldValue; Set(!oldValue, true); }
			}
			base.OnDidApplyAnimationProperties();
		}
	}

	[DisallowMultipleComponent]
	public partial class ToggleGroup : UIBehaviour
	{
		[SerializeField] bool m_AllowSwitchOff;
		protected List<Toggle> m_Toggles = new List<Toggle>();
		protected ToggleGroup() { }
		public bool allowSwitchOff { get => m_AllowSwitchOff; set => m_AllowSwitchOff = value; }

		protected override void Start() { EnsureValidState(); base.Start(); }
		protected override void OnEnable() { EnsureValidState(); base.OnEnable(); }

		void ValidateToggleIsInGroup(Toggle toggle)
		{
			if (toggle == null || !m_Toggles.Contains(toggle)) throw new ArgumentException(string.Format("Toggle {0} is not part of ToggleGroup {1}", toggle, this));
		}
		public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
		{
			ValidateToggleIsInGroup(toggle);
			foreach (Toggle t in m_Toggles.ToArray())
			{
				if (t == toggle) continue;
				if (sendCallback) t.isOn = false; else t.SetIsOnWithoutNotify(false);
			}
		}
		public void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }
		public void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
		// Without switch-off, one toggle (the first) is turned on if none is.
		public void EnsureValidState()
		{
			if (!allowSwitchOff && !AnyTogglesOn() && m_Toggles.Count != 0)
			{
				m_Toggles[0].isOn = true;
				NotifyToggleOn(m_Toggles[0]);
			}
			var active = new List<Toggle>(ActiveToggles());
			if (active.Count > 1)
			{
				Toggle first = GetFirstActiveToggle();
				foreach (Toggle t in active) if (t != first) t.isOn = false;
			}
		}
		public bool AnyTogglesOn() { foreach (Toggle t in m_Toggles) if (t != null && t.isOn) return true; return false; }
		public IEnumerable<Toggle> ActiveToggles() { foreach (Toggle t in m_Toggles.ToArray()) if (t != null && t.isOn) yield return t; }
		public Toggle GetFirstActiveToggle() { foreach (Toggle t in ActiveToggles()) return t; return null; }
		public void SetAllTogglesOff(bool sendCallback = true)
		{
			bool old = m_AllowSwitchOff;
			m_AllowSwitchOff = true;
			foreach (Toggle t in m_Toggles.ToArray()) { if (sendCallback) t.isOn = false; else t.SetIsOnWithoutNotify(false); }
			m_AllowSwitchOff = old;
		}
	}

	public partial class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler, ICanvasElement
	{
		public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }
		[Serializable] public partial class SliderEvent : UnityEvent<float> { }

		[SerializeField] RectTransform m_FillRect, m_HandleRect;
		[SerializeField] Direction m_Direction = Direction.LeftToRight;
		[SerializeField] float m_MinValue, m_MaxValue = 1f;
		[SerializeField] bool m_WholeNumbers;
		[SerializeField] protected float m_Value;
		[SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

		protected Slider() { }

		public RectTransform fillRect { get => m_FillRect; set { m_FillRect = value; UpdateVisuals(); } }
		public RectTransform handleRect { get => m_HandleRect; set { m_HandleRect = value; UpdateVisuals(); } }
		public Direction direction { get => m_Direction; set { m_Direction = value; UpdateVisuals(); } }
		public float minValue { get => m_MinValue; set { m_MinValue = value; Set(m_Value); UpdateVisuals(); } }
		public float maxValue { get => m_MaxValue; set { m_MaxValue = value; Set(m_Value); UpdateVisuals(); } }
		public bool wholeNumbers { get => m_WholeNumbers; set { m_WholeNumbers = value; Set(m_Value); UpdateVisuals(); } }
		public virtual float value { get => m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; set => Set(value); }
		public virtual void SetValueWithoutNotify(float input) => Set(input, false);
		public float normalizedValue
		{
			get => Mathf.Approximately(minValue, maxValue) ? 0f : Mathf.InverseLerp(minValue, maxValue, value);
			set => this.value = Mathf.Lerp(minValue, maxValue, value);
		}
		public SliderEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

		int axis => m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft ? 0 : 1;
		bool reverseValue => m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom;

		float ClampValue(float input)
		{
			float v = Mathf.Clamp(input, minValue, maxValue);
			if (wholeNumbers) v = Mathf.Round(v);
			return v;
		}
		// Clamped to min..max (rounded when wholeNumbers); onValueChanged only on a change.
		protected virtual void Set(float input, bool sendCallback = true)
		{
			float newValue = ClampValue(input);
			if (m_Value == newValue) return;
			m_Value = newValue;
			UpdateVisuals();
			if (sendCallback) m_OnValueChanged.Invoke(newValue);
		}

		// Fill and handle anchors follow the normalized value along the slider's axis.
		void UpdateVisuals()
		{
			if (m_FillRect != null)
			{
				Vector2 anchorMin = Vector2.zero, anchorMax = Vector2.one;
				Image fillImage = m_FillRect.GetComponent<Image>();
				if (fillImage != null && fillImage.type == Image.Type.Filled) fillImage.fillAmount = normalizedValue;
				else if (reverseValue) anchorMin[axis] = 1f - normalizedValue;
				else anchorMax[axis] = normalizedValue;
				m_FillRect.anchorMin = anchorMin; m_FillRect.anchorMax = anchorMax;
			}
			if (m_HandleRect != null)
			{
				Vector2 anchorMin = Vector2.zero, anchorMax = Vector2.one;
				anchorMin[axis] = anchorMax[axis] = reverseValue ? 1f - normalizedValue : normalizedValue;
				m_HandleRect.anchorMin = anchorMin; m_HandleRect.anchorMax = anchorMax;
			}
		}

		RectTransform ClickRect => m_HandleRect != null && m_HandleRect.parent is RectTransform hp ? hp : m_FillRect != null && m_FillRect.parent is RectTransform fp ? fp : null;
		void UpdateDrag(PointerEventData eventData, Camera cam)
		{
			RectTransform clickRect = ClickRect;
			if (clickRect == null || clickRect.rect.size[axis] <= 0f) return;
			if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(clickRect, eventData.position, cam, out Vector2 localCursor)) return;
			localCursor -= clickRect.rect.position;
			float val = Mathf.Clamp01(localCursor[axis] / clickRect.rect.size[axis]);
			normalizedValue = reverseValue ? 1f - val : val;
		}
		bool MayDrag(PointerEventData eventData) => IsActive() && IsInteractable() && eventData.button == PointerEventData.InputButton.Left;
		public override void OnPointerDown(PointerEventData eventData)
		{
			if (!MayDrag(eventData)) return;
			base.OnPointerDown(eventData);
			UpdateDrag(eventData, eventData.pressEventCamera);
		}
		public virtual void OnDrag(PointerEventData eventData) { if (MayDrag(eventData)) UpdateDrag(eventData, eventData.pressEventCamera); }
		public virtual void OnInitializePotentialDrag(PointerEventData eventData) { eventData.useDragThreshold = false; }
		float stepSize => wholeNumbers ? 1f : (maxValue - minValue) * 0.1f;
		public override void OnMove(AxisEventData eventData)
		{
			if (!IsActive() || !IsInteractable()) { base.OnMove(eventData); return; }
			bool horizontal = axis == 0;
			switch (eventData.moveDir)
			{
				case MoveDirection.Left: if (horizontal) Set(reverseValue ? value + stepSize : value - stepSize); else base.OnMove(eventData); break;
				case MoveDirection.Right: if (horizontal) Set(reverseValue ? value - stepSize : value + stepSize); else base.OnMove(eventData); break;
				case MoveDirection.Up: if (!horizontal) Set(reverseValue ? value - stepSize : value + stepSize); else base.OnMove(eventData); break;
				case MoveDirection.Down: if (!horizontal) Set(reverseValue ? value + stepSize : value - stepSize); else base.OnMove(eventData); break;
			}
		}
		public void SetDirection(Direction direction, bool includeRectLayouts)
		{
			int oldAxis = axis; bool oldReverse = reverseValue;
			this.direction = direction;
			if (!includeRectLayouts) return;
			if (axis != oldAxis) RectTransformUtility.FlipLayoutAxes(transform as RectTransform, true, true);
			if (reverseValue != oldReverse) RectTransformUtility.FlipLayoutOnAxis(transform as RectTransform, axis, true, true);
		}

		public virtual void Rebuild(CanvasUpdate executing) { }
		public virtual void LayoutComplete() { }
		public virtual void GraphicUpdateComplete() { }
		protected override void OnEnable() { base.OnEnable(); Set(m_Value, false); UpdateVisuals(); }
		protected override void OnRectTransformDimensionsChange() { base.OnRectTransformDimensionsChange(); UpdateVisuals(); }
	}

	public partial class Scrollbar : Selectable, IBeginDragHandler, IDragHandler, IInitializePotentialDragHandler, ICanvasElement
	{
		public enum Direction { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }
		[Serializable] public partial class ScrollEvent : UnityEvent<float> { }

		[SerializeField] RectTransform m_HandleRect;
		[SerializeField] Direction m_Direction = Direction.LeftToRight;
		[SerializeField] float m_Value, m_Size = 0.2f;
		[SerializeField] int m_NumberOfSteps;
		[SerializeField] ScrollEvent m_OnValueChanged = new ScrollEvent();
		Vector2 m_Offset;

		protected Scrollbar() { }

		public RectTransform handleRect { get => m_HandleRect; set { m_HandleRect = value; UpdateVisuals(); } }
		public Direction direction { get => m_Direction; set { m_Direction = value; UpdateVisuals(); } }
		// Rounded to the steps when numberOfSteps > 1, as in Unity.
		public float value
		{
			get
			{
				float v = m_Value;
				if (m_NumberOfSteps > 1) v = Mathf.Round(v * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1);
				return v;
			}
			set => Set(value);
		}
		public virtual void SetValueWithoutNotify(float input) => Set(input, false);
		public float size { get => m_Size; set { m_Size = Mathf.Clamp01(value); UpdateVisuals(); } }
		public int numberOfSteps { get => m_NumberOfSteps; set { m_NumberOfSteps = value; Set(m_Value); UpdateVisuals(); } }
		public ScrollEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

		int axis => m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft ? 0 : 1;
		bool reverseValue => m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom;
		float stepSize => m_NumberOfSteps > 1 ? 1f / (m_NumberOfSteps - 1) : 0.1f;

		void Set(float input, bool sendCallback = true)
		{
			float currentValue = m_Value;
			m_Value = Mathf.Clamp01(input);
			if (currentValue == value) return;
			UpdateVisuals();
			if (sendCallback) m_OnValueChanged.Invoke(value);
		}

		void UpdateVisuals()
		{
			if (m_HandleRect == null) return;
			Vector2 anchorMin = Vector2.zero, anchorMax = Vector2.one;
			float movement = Mathf.Clamp01(value) * (1f - size);
			if (reverseValue) { anchorMin[axis] = 1f - movement - size; anchorMax[axis] = 1f - movement; }
			else { anchorMin[axis] = movement; anchorMax[axis] = movement + size; }
			m_HandleRect.anchorMin = anchorMin; m_HandleRect.anchorMax = anchorMax;
		}

		RectTransform ContainerRect => m_HandleRect != null ? m_HandleRect.parent as RectTransform : null;
		void UpdateDrag(PointerEventData eventData)
		{
			RectTransform container = ContainerRect;
			if (eventData.button != PointerEventData.InputButton.Left || container == null) return;
			if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(container, eventData.position, eventData.pressEventCamera, out Vector2 localCursor)) return;
			Vector2 handleCenterRelativeToContainerCorner = localCursor - m_Offset - container.rect.position;
			Vector2 handleCorner = handleCenterRelativeToContainerCorner - (m_HandleRect.rect.size - m_HandleRect.sizeDelta) * 0.5f;
			float parentSize = axis == 0 ? container.rect.width : container.rect.height;
			float remainingSize = parentSize * (1f - size);
			if (remainingSize <= 0f) return;
			switch (m_Direction)
			{
				case Direction.LeftToRight: Set(Mathf.Clamp01(handleCorner.x / remainingSize)); break;
				case Direction.RightToLeft: Set(Mathf.Clamp01(1f - handleCorner.x / remainingSize)); break;
				case Direction.BottomToTop: Set(Mathf.Clamp01(handleCorner.y / remainingSize)); break;
				case Direction.TopToBottom: Set(Mathf.Clamp01(1f - handleCorner.y / remainingSize)); break;
			}
		}
		bool MayDrag(PointerEventData eventData) => IsActive() && IsInteractable() && eventData.button == PointerEventData.InputButton.Left;
		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (!MayDrag(eventData) || ContainerRect == null) return;
			m_Offset = Vector2.zero;
			if (RectTransformUtility.RectangleContainsScreenPoint(m_HandleRect, eventData.position, eventData.enterEventCamera)
				&& RectTransformUtility.ScreenPointToLocalPointInRectangle(m_HandleRect, eventData.position, eventData.pressEventCamera, out Vector2 localMousePos))
				m_Offset = localMousePos - m_HandleRect.rect.center;
		}
		public virtual void OnDrag(PointerEventData eventData) { if (MayDrag(eventData) && ContainerRect != null) UpdateDrag(eventData); }
		public override void OnPointerDown(PointerEventData eventData) { if (!MayDrag(eventData)) return; base.OnPointerDown(eventData); }
		public override void OnPointerUp(PointerEventData eventData) { base.OnPointerUp(eventData); }
		public virtual void OnInitializePotentialDrag(PointerEventData eventData) { eventData.useDragThreshold = false; }
		public override void OnMove(AxisEventData eventData)
		{
			if (!IsActive() || !IsInteractable()) { base.OnMove(eventData); return; }
			bool horizontal = axis == 0;
			switch (eventData.moveDir)
			{
				case MoveDirection.Left: if (horizontal) Set(Mathf.Clamp01(reverseValue ? value + stepSize : value - stepSize)); else base.OnMove(eventData); break;
				case MoveDirection.Right: if (horizontal) Set(Mathf.Clamp01(reverseValue ? value - stepSize : value + stepSize)); else base.OnMove(eventData); break;
				case MoveDirection.Up: if (!horizontal) Set(Mathf.Clamp01(reverseValue ? value - stepSize : value + stepSize)); else base.OnMove(eventData); break;
				case MoveDirection.Down: if (!horizontal) Set(Mathf.Clamp01(reverseValue ? value + stepSize : value - stepSize)); else base.OnMove(eventData); break;
			}
		}
		public void SetDirection(Direction direction, bool includeRectLayouts)
		{
			int oldAxis = axis; bool oldReverse = reverseValue;
			this.direction = direction;
			if (!includeRectLayouts) return;
			if (axis != oldAxis) RectTransformUtility.FlipLayoutAxes(transform as RectTransform, true, true);
			if (reverseValue != oldReverse) RectTransformUtility.FlipLayoutOnAxis(transform as RectTransform, axis, true, true);
		}
		public virtual void Rebuild(CanvasUpdate executing) { }
		public virtual void LayoutComplete() { }
		public virtual void GraphicUpdateComplete() { }
		protected override void OnEnable() { base.OnEnable(); Set(m_Value, false); UpdateVisuals(); }
	}

	public partial class InputField : Selectable, IUpdateSelectedHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler, ISubmitHandler, ICanvasElement, ILayoutElement
	{
		public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
		public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }
		public enum CharacterValidation { None = 0, Integer = 1, Decimal = 2, Alphanumeric = 3, Name = 4, EmailAddress = 5 }
		public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
		public delegate char OnValidateInput(string text, int charIndex, char addedChar);
		[Serializable] public partial class SubmitEvent : UnityEvent<string> { }
		[Serializable] public partial class EndEditEvent : UnityEvent<string> { }
		[Serializable] public partial class OnChangeEvent : UnityEvent<string> { }

		[SerializeField] protected Text m_TextComponent;
		[SerializeField] protected Graphic m_Placeholder;
		[SerializeField] protected string m_Text = "";
		[SerializeField] int m_CharacterLimit;
		[SerializeField] ContentType m_ContentType;
		[SerializeField] LineType m_LineType;
		[SerializeField] InputType m_InputType;
		[SerializeField] CharacterValidation m_CharacterValidation;
		[SerializeField] TouchScreenKeyboardType m_KeyboardType;
		[SerializeField] bool m_ReadOnly, m_HideMobileInput, m_CustomCaretColor, m_ShouldActivateOnSelect = true;
		[SerializeField] char m_AsteriskChar = '*';
		[SerializeField] float m_CaretBlinkRate = 0.85f;
		[SerializeField] int m_CaretWidth = 1;
		[SerializeField] Color m_CaretColor = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f);
		[SerializeField] Color m_SelectionColor = new Color(168f / 255f, 206f / 255f, 255f / 255f, 192f / 255f);
		[SerializeField] SubmitEvent m_OnSubmit = new SubmitEvent();
		[SerializeField] EndEditEvent m_OnEndEdit = new EndEditEvent();
		[SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
		bool m_Focused;
		int m_Caret, m_SelectAnchor;

		protected InputField() { }

		// Setting text truncates to characterLimit, shows it in textComponent and sends onValueChanged when it changed.
		public string text { get => m_Text; set => SetText(value, true); }
		public void SetTextWithoutNotify(string input) => SetText(input, false);
		protected void SetText(string value, bool sendCallback)
		{
			if (m_Text == value) return;
			value ??= "";
			if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
			m_Text = value;
			m_Caret = m_SelectAnchor = Math.Min(m_Caret, m_Text.Length);
			if (sendCallback) m_OnValueChanged.Invoke(m_Text);
			UpdateLabel();
		}
		public Text textComponent { get => m_TextComponent; set { m_TextComponent = value; UpdateLabel(); } }
		public Graphic placeholder { get => m_Placeholder; set { m_Placeholder = value; UpdateLabel(); } }
		public int characterLimit { get => m_CharacterLimit; set { m_CharacterLimit = Math.Max(0, value); if (m_CharacterLimit > 0 && m_Text.Length > m_CharacterLimit) text = m_Text.Substring(0, m_CharacterLimit); } }
		public ContentType contentType { get => m_ContentType; set => m_ContentType = value; }
		public LineType lineType { get => m_LineType; set => m_LineType = value; }
		public InputType inputType { get => m_InputType; set => m_InputType = value; }
		public TouchScreenKeyboardType keyboardType { get => m_KeyboardType; set => m_KeyboardType = value; }
		public CharacterValidation characterValidation { get => m_CharacterValidation; set => m_CharacterValidation = value; }
		public bool readOnly { get => m_ReadOnly; set => m_ReadOnly = value; }
		public bool multiLine => m_LineType == LineType.MultiLineNewline || m_LineType == LineType.MultiLineSubmit;
		public char asteriskChar { get => m_AsteriskChar; set => m_AsteriskChar = value; }
		public bool shouldHideMobileInput { get => m_HideMobileInput; set => m_HideMobileInput = value; }
		public bool shouldActivateOnSelect { get => m_ShouldActivateOnSelect; set => m_ShouldActivateOnSelect = value; }
		public float caretBlinkRate { get => m_CaretBlinkRate; set => m_CaretBlinkRate = value; }
		public int caretWidth { get => m_CaretWidth; set => m_CaretWidth = value; }
		public Color caretColor { get => m_CaretColor; set => m_CaretColor = value; }
		public bool customCaretColor { get => m_CustomCaretColor; set => m_CustomCaretColor = value; }
		public Color selectionColor { get => m_SelectionColor; set => m_SelectionColor = value; }
		public SubmitEvent onSubmit { get => m_OnSubmit; set => m_OnSubmit = value; }
		public EndEditEvent onEndEdit { get => m_OnEndEdit; set => m_OnEndEdit = value; }
		public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
		[Obsolete] public OnChangeEvent onValueChange { get => m_OnValueChanged; set => m_OnValueChanged = value; }
		public OnValidateInput onValidateInput { get; set; }
		public bool isFocused => m_Focused;
		public bool wasCanceled { get; private set; }
		public int caretPosition { get => m_Caret; set { m_Caret = m_SelectAnchor = Mathf.Clamp(value, 0, m_Text.Length); } }
		public int selectionAnchorPosition { get => m_SelectAnchor; set => m_SelectAnchor = Mathf.Clamp(value, 0, m_Text.Length); }
		public int selectionFocusPosition { get => m_Caret; set => m_Caret = Mathf.Clamp(value, 0, m_Text.Length); }
		public TouchScreenKeyboard touchScreenKeyboard => null;

		// The label shows the text (asterisks for passwords); the placeholder shows while the text is empty.
		public void ForceLabelUpdate() => UpdateLabel();
		protected void UpdateLabel()
		{
			if (m_TextComponent != null)
				m_TextComponent.text = m_InputType == InputType.Password || m_ContentType == ContentType.Password || m_ContentType == ContentType.Pin ? new string(m_AsteriskChar, m_Text.Length) : m_Text;
			if (m_Placeholder != null) m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
		}

		public void ActivateInputField() { m_Focused = true; wasCanceled = false; }
		public void DeactivateInputField() => DeactivateInputField(false);
		public void DeactivateInputField(bool clearSelection)
		{
			if (!m_Focused) return;
			m_Focused = false;
			m_OnEndEdit.Invoke(m_Text);
		}
		public void MoveTextStart(bool shift) { m_Caret = 0; if (!shift) m_SelectAnchor = 0; }
		public void MoveTextEnd(bool shift) { m_Caret = m_Text.Length; if (!shift) m_SelectAnchor = m_Caret; }
		public virtual void OnUpdateSelected(BaseEventData eventData) { }
		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnDrag(PointerEventData eventData) { }
		public virtual void OnEndDrag(PointerEventData eventData) { }
		public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) ActivateInputField(); }
		public virtual void OnSubmit(BaseEventData eventData)
		{
			if (!IsActive() || !IsInteractable()) return;
			if (!m_Focused) ActivateInputField();
			else { m_OnSubmit.Invoke(m_Text); DeactivateInputField(); }
		}
		public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); if (m_ShouldActivateOnSelect) ActivateInputField(); }
		public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); base.OnDeselect(eventData); }
		protected char Validate(string text, int pos, char ch)
		{
			if (onValidateInput != null) return onValidateInput(text, pos, ch);
			switch (m_CharacterValidation)
			{
				case CharacterValidation.Integer: return char.IsDigit(ch) || (ch == '-' && pos == 0 && !text.Contains("-")) ? ch : '\0';
				case CharacterValidation.Decimal: return char.IsDigit(ch) || (ch == '.' && !text.Contains(".")) || (ch == '-' && pos == 0 && !text.Contains("-")) ? ch : '\0';
				case CharacterValidation.Alphanumeric: return char.IsLetterOrDigit(ch) ? ch : '\0';
				default: return ch;
			}
		}
		public virtual void Rebuild(CanvasUpdate update) { }
		public virtual void LayoutComplete() { }
		public virtual void GraphicUpdateComplete() { }
		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
		public virtual float minWidth => 0f;
		public virtual float preferredWidth => m_TextComponent != null ? m_TextComponent.preferredWidth : 0f;
		public virtual float flexibleWidth => -1f;
		public virtual float minHeight => 0f;
		public virtual float preferredHeight => m_TextComponent != null ? m_TextComponent.preferredHeight : 0f;
		public virtual float flexibleHeight => -1f;
		public virtual int layoutPriority => 1;
		protected override void OnEnable() { base.OnEnable(); m_Text ??= ""; UpdateLabel(); }
		protected override void OnDisable() { m_Focused = false; base.OnDisable(); }
	}

	public partial class Dropdown : Selectable, IPointerClickHandler, ISubmitHandler, ICancelHandler
	{
		[Serializable]
		public partial class OptionData
		{
			[SerializeField] string m_Text;
			[SerializeField] Sprite m_Image;
			public OptionData() { }
			public OptionData(string text) { m_Text = text; }
			public OptionData(Sprite image) { m_Image = image; }
			public OptionData(string text, Sprite image) { m_Text = text; m_Image = image; }
			public string text { get => m_Text; set => m_Text = value; }
			public Sprite image { get => m_Image; set => m_Image = value; }
		}
		[Serializable]
		public partial class OptionDataList
		{
			[SerializeField] List<OptionData> m_Options = new List<OptionData>();
			public List<OptionData> options { get => m_Options; set => m_Options = value; }
		}
		[Serializable] public partial class DropdownEvent : UnityEvent<int> { }

		[SerializeField] RectTransform m_Template;
		[SerializeField] Text m_CaptionText, m_ItemText;
		[SerializeField] Image m_CaptionImage, m_ItemImage;
		[SerializeField] int m_Value;
		[SerializeField] OptionDataList m_Options = new OptionDataList();
		[SerializeField] DropdownEvent m_OnValueChanged = new DropdownEvent();
		[SerializeField] float m_AlphaFadeSpeed = 0.15f;
		bool m_Expanded;

		protected Dropdown() { }

		public RectTransform template { get => m_Template; set { m_Template = value; RefreshShownValue(); } }
		public Text captionText { get => m_CaptionText; set { m_CaptionText = value; RefreshShownValue(); } }
		public Image captionImage { get => m_CaptionImage; set { m_CaptionImage = value; RefreshShownValue(); } }
		public Text itemText { get => m_ItemText; set { m_ItemText = value; RefreshShownValue(); } }
		public Image itemImage { get => m_ItemImage; set { m_ItemImage = value; RefreshShownValue(); } }
		public List<OptionData> options { get => m_Options.options; set { m_Options.options = value; RefreshShownValue(); } }
		public DropdownEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
		public float alphaFadeSpeed { get => m_AlphaFadeSpeed; set => m_AlphaFadeSpeed = value; }
		// Clamped to the options; onValueChanged only on a change.
		public int value { get => m_Value; set => Set(value, true); }
		public void SetValueWithoutNotify(int input) => Set(input, false);
		void Set(int value, bool sendCallback)
		{
			if (value == m_Value || options.Count == 0) return;
			m_Value = Mathf.Clamp(value, 0, options.Count - 1);
			RefreshShownValue();
			if (sendCallback) m_OnValueChanged.Invoke(m_Value);
		}
		public bool IsExpanded => m_Expanded;

		public void RefreshShownValue()
		{
			OptionData data = options.Count > 0 && m_Value >= 0 && m_Value < options.Count ? options[Mathf.Clamp(m_Value, 0, options.Count - 1)] : null;
			if (m_CaptionText != null) m_CaptionText.text = data != null && data.text != null ? data.text : "";
			if (m_CaptionImage != null) { m_CaptionImage.sprite = data?.image; m_CaptionImage.enabled = m_CaptionImage.sprite != null; }
		}
		public void AddOptions(List<OptionData> options) { this.options.AddRange(options); RefreshShownValue(); }
		public void AddOptions(List<string> options) { foreach (string s in options) this.options.Add(new OptionData(s)); RefreshShownValue(); }
		public void AddOptions(List<Sprite> options) { foreach (Sprite s in options) this.options.Add(new OptionData(s)); RefreshShownValue(); }
		public void ClearOptions() { options.Clear(); m_Value = 0; RefreshShownValue(); }
		// The list is not built (no template instancing); only the expanded state is kept.
		public void Show() { if (IsActive() && IsInteractable()) m_Expanded = true; }
		public void Hide() { m_Expanded = false; }
		public virtual void OnPointerClick(PointerEventData eventData) => Show();
		public virtual void OnSubmit(BaseEventData eventData) => Show();
		public virtual void OnCancel(BaseEventData eventData) => Hide();
		protected override void Start() { base.Start(); RefreshShownValue(); }
		protected override void OnDisable() { Hide(); base.OnDisable(); }
	}
}

namespace UnityEngine
{
	public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7, NintendoNetworkAccount = 8, Social = 9, Search = 10, DecimalPad = 11, OneTimeCode = 12 }

	// No on-screen keyboard: never supported or visible.
	public partial class TouchScreenKeyboard
	{
		public static bool isSupported => false;
		public static bool visible => false;
		public static bool hideInput { get; set; }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true, bool multiline = false, bool secure = false) => new TouchScreenKeyboard { text = text ?? "" };
		public string text { get; set; } = "";
		public bool active { get; set; }
	}
}
