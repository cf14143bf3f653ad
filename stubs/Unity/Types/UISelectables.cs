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
		protected static int s_SelectableCount;
		static readonly List<Selectable> s_List = new List<Selectable>();
		[SerializeField] Transition m_Transition = Transition.ColorTint;
		[SerializeField] ColorBlock m_Colors = ColorBlock.defaultColorBlock;
		[SerializeField] SpriteState m_SpriteState;
		[SerializeField] AnimationTriggers m_AnimationTriggers = new AnimationTriggers();
		[SerializeField] bool m_Interactable = true;
		[SerializeField] Graphic m_TargetGraphic;
		bool m_GroupsAllowInteraction = true;

		protected Selectable() { }
		public Image image { get => m_TargetGraphic as Image; set => m_TargetGraphic = value; }
		public Animator animator => GetComponent<Animator>();

		protected bool isPointerInside { get; set; }
		protected bool isPointerDown { get; set; }
		protected bool hasSelection { get; set; }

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
		public virtual void OnSelect(BaseEventData eventData) { hasSelection = true; EvaluateAndTransitionToSelectionState(); }
		public virtual void OnDeselect(BaseEventData eventData) { hasSelection = false; EvaluateAndTransitionToSelectionState(); }
	}

	public partial class Button : Selectable, IPointerClickHandler, ISubmitHandler
	{
		[Serializable] public partial class ButtonClickedEvent : UnityEvent { }
		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		protected Button() { }
		public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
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

		protected Scrollbar() { }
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
		public ScrollEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

		int axis => m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft ? 0 : 1;
		bool reverseValue => m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom;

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
		protected override void OnEnable() { base.OnEnable(); Set(m_Value, false); UpdateVisuals(); }
	}
}
