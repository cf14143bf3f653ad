// Stand-in for the Unity engine (UnityEngine.UI selectables: Selectable, Button, Toggle, Slider, InputField, Dropdown): plain state and Unity's value rules; no rendering.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[Serializable]
	public partial struct ColorBlock
	{
		public Color normalColor { get; set; }
		public Color disabledColor { get; set; }
		public float colorMultiplier { get; set; }
		public static ColorBlock defaultColorBlock => new ColorBlock { normalColor = new Color32(255, 255, 255, 255), disabledColor = new Color32(200, 200, 200, 128), colorMultiplier = 1f };
	}

	[ExecuteAlways, SelectionBase, DisallowMultipleComponent]
	public partial class Selectable : UIBehaviour, IMoveHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
	{
		[SerializeField] ColorBlock m_Colors = ColorBlock.defaultColorBlock;
		[SerializeField] bool m_Interactable = true;
		[SerializeField] Graphic m_TargetGraphic;

		protected Selectable() { }
		public Image image { get => m_TargetGraphic as Image; set => m_TargetGraphic = value; }

		bool GroupsAllow()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				CanvasGroup g = t.GetComponent<CanvasGroup>();
				if (g != null && g.enabled) { if (!g.interactable) return false; if (g.ignoreParentGroups) break; }
			}
			return true;
		}

		protected override void Awake() { base.Awake(); if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>(); }
		protected override void OnEnable()
		{
			base.OnEnable();
			// Only the normal or disabled colour is chosen here. Unity's Selectable picks the
			// colour from its full selection state, which also includes highlighted, pressed and
			// selected.
			if (gameObject.activeInHierarchy) StartColorTween((m_Interactable && GroupsAllow() ? m_Colors.normalColor : m_Colors.disabledColor) * m_Colors.colorMultiplier);
		}
		protected override void OnDisable() { StartColorTween(Color.white); base.OnDisable(); }
		void StartColorTween(Color targetColor) { if (m_TargetGraphic != null) m_TargetGraphic.CrossFadeColor(targetColor, 0f, true, true); }
	}

	public partial class Button : Selectable, IPointerClickHandler, ISubmitHandler
	{
		[Serializable] public partial class ButtonClickedEvent : UnityEvent { }
		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		protected Button() { }
		public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
	}
}
