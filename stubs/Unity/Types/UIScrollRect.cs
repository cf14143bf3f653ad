// Stand-in for the Unity engine (UnityEngine.UI.ScrollRect): Unity's drag, inertia, clamping and normalized-position rules over plain RectTransforms; no rendering.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[SelectionBase, ExecuteAlways, DisallowMultipleComponent, RequireComponent(typeof(RectTransform))]
	public partial class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler, ICanvasElement, ILayoutElement, ILayoutGroup
	{
		public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }
		[Serializable] public partial class ScrollRectEvent : UnityEvent<Vector2> { }

		[SerializeField] RectTransform m_Content, m_Viewport;
		[SerializeField] bool m_Horizontal = true, m_Vertical = true, m_Inertia = true;
		[SerializeField] MovementType m_MovementType = MovementType.Elastic;
		[SerializeField] float m_Elasticity = 0.1f,m_DecelerationRate = 0.135f;
		[SerializeField] Scrollbar m_HorizontalScrollbar, m_VerticalScrollbar;
		[SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

		Vector2 m_Velocity,m_PrevPosition;
		protected Bounds m_ContentBounds, m_ViewBounds;
		Bounds m_PrevContentBounds, m_PrevViewBounds;
		bool m_Dragging, m_Scrolling;
		UnityAction<float> m_OnHorizontalScrollbar, m_OnVerticalScrollbar;

		protected ScrollRect() { }

		public RectTransform content { get => m_Content; set => m_Content = value; }
		public bool horizontal { get => m_Horizontal; set => m_Horizontal = value; }
		public bool vertical { get => m_Vertical; set => m_Vertical = value; }
		public RectTransform viewport { get => m_Viewport; set => m_Viewport = value; }
		public ScrollRectEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
		public Vector2 velocity { get => m_Velocity; set => m_Velocity = value; }
		protected RectTransform viewRect => m_Viewport != null ? m_Viewport : (RectTransform)transform;

		public Vector2 normalizedPosition
		{
			get => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
			set { SetNormalizedPosition(value.x, 0); SetNormalizedPosition(value.y, 1); }
		}
		public float horizontalNormalizedPosition
		{
			get
			{
				UpdateBounds();
				if (m_ContentBounds.size.x <= m_ViewBounds.size.x || Mathf.Approximately(m_ContentBounds.size.x, m_ViewBounds.size.x))
					return m_ViewBounds.min.x > m_ContentBounds.min.x ? 1f : 0f;
				return (m_ViewBounds.min.x - m_ContentBounds.min.x) / (m_ContentBounds.size.x - m_ViewBounds.size.x);
			}
			set => SetNormalizedPosition(value, 0);
		}
		public float verticalNormalizedPosition
		{
			get
			{
				UpdateBounds();
				if (m_ContentBounds.size.y <= m_ViewBounds.size.y || Mathf.Approximately(m_ContentBounds.size.y, m_ViewBounds.size.y))
					return m_ViewBounds.min.y > m_ContentBounds.min.y ? 1f : 0f;
				return (m_ViewBounds.min.y - m_ContentBounds.min.y) / (m_ContentBounds.size.y - m_ViewBounds.size.y);
			}
			set => SetNormalizedPosition(value, 1);
		}

		protected virtual void SetNormalizedPosition(float value, int axis)
		{
			if (m_Content == null) return;
			UpdateBounds();
			float hiddenLength = m_ContentBounds.size[axis] - m_ViewBounds.size[axis];
			float contentBoundsMinPosition = m_ViewBounds.min[axis] - value * hiddenLength;
			Vector2 anchored = m_Content.anchoredPosition;
			float newAnchored = anchored[axis] + contentBoundsMinPosition - m_ContentBounds.min[axis];
			if (Mathf.Abs(anchored[axis] - newAnchored) > 0.01f)
			{
				anchored[axis] = newAnchored;
				m_Content.anchoredPosition = anchored;
				m_Velocity[axis] = 0f;
				UpdateBounds();
			}
		}

		protected virtual void SetContentAnchoredPosition(Vector2 position)
		{
			if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
			if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
			if (position != m_Content.anchoredPosition) { m_Content.anchoredPosition = position; UpdateBounds(); }
		}

		protected virtual void LateUpdate()
		{
			if (m_Content == null) return;
			UpdateBounds();
			float deltaTime = Time.unscaledDeltaTime;
			Vector2 offset = CalculateOffset(Vector2.zero);
			if (deltaTime > 0f)
			{
				if (!m_Dragging && (offset != Vector2.zero || m_Velocity != Vector2.zero))
				{
					Vector2 position = m_Content.anchoredPosition;
					for (int axis = 0; axis < 2; axis++)
					{
						if (m_MovementType == MovementType.Elastic && offset[axis] != 0f)
						{
							float speed = m_Velocity[axis];
							float smoothTime = m_Elasticity;
							if (m_Scrolling) smoothTime *= 3f;
							position[axis] = Mathf.SmoothDamp(m_Content.anchoredPosition[axis], m_Content.anchoredPosition[axis] + offset[axis], ref speed, smoothTime, Mathf.Infinity, deltaTime);
							if (Mathf.Abs(speed) < 1f) speed = 0f;
							m_Velocity[axis] = speed;
						}
						else if (m_Inertia)
						{
							m_Velocity[axis] *= Mathf.Pow(m_DecelerationRate, deltaTime);
							if (Mathf.Abs(m_Velocity[axis]) < 1f) m_Velocity[axis] = 0f;
							position[axis] += m_Velocity[axis] * deltaTime;
						}
						else m_Velocity[axis] = 0f;
					}
					if (m_MovementType == MovementType.Clamped)
					{
						offset = CalculateOffset(position - m_Content.anchoredPosition);
						position += offset;
					}
					SetContentAnchoredPosition(position);
				}
				if (m_Dragging && m_Inertia)
				{
					Vector3 newVelocity = (m_Content.anchoredPosition - m_PrevPosition) / deltaTime;
					m_Velocity = Vector3.Lerp(m_Velocity, newVelocity, deltaTime * 10f);
				}
			}
			if (m_ViewBounds != m_PrevViewBounds || m_ContentBounds != m_PrevContentBounds || m_Content.anchoredPosition != m_PrevPosition)
			{
				UpdateScrollbars(offset);
				m_OnValueChanged.Invoke(normalizedPosition);
				UpdatePrevData();
			}
			m_Scrolling = false;
		}

		protected void UpdatePrevData()
		{
			m_PrevPosition = m_Content != null ? m_Content.anchoredPosition : Vector2.zero;
			m_PrevViewBounds = m_ViewBounds;
			m_PrevContentBounds = m_ContentBounds;
		}

		void UpdateScrollbars(Vector2 offset)
		{
			if (m_HorizontalScrollbar != null)
			{
				m_HorizontalScrollbar.size = m_ContentBounds.size.x > 0f ? Mathf.Clamp01((m_ViewBounds.size.x - Mathf.Abs(offset.x)) / m_ContentBounds.size.x) : 1f;
				m_HorizontalScrollbar.SetValueWithoutNotify(horizontalNormalizedPosition);
			}
			if (m_VerticalScrollbar != null)
			{
				m_VerticalScrollbar.size = m_ContentBounds.size.y > 0f ? Mathf.Clamp01((m_ViewBounds.size.y - Mathf.Abs(offset.y)) / m_ContentBounds.size.y) : 1f;
				m_VerticalScrollbar.SetValueWithoutNotify(verticalNormalizedPosition);
			}
		}

		protected void UpdateBounds()
		{
			Rect vr = viewRect.rect;
			m_ViewBounds = new Bounds(vr.center, vr.size);
			m_ContentBounds = GetContentBounds();
			if (m_Content == null) return;
			Vector3 contentSize = m_ContentBounds.size, contentPos = m_ContentBounds.center;
			Vector2 contentPivot = m_Content.pivot;
			AdjustBounds(ref m_ViewBounds, ref contentPivot, ref contentSize, ref contentPos);
			m_ContentBounds.size = contentSize;
			m_ContentBounds.center = contentPos;
		}
		static void AdjustBounds(ref Bounds viewBounds, ref Vector2 contentPivot, ref Vector3 contentSize, ref Vector3 contentPos)
		{
			Vector3 excess = viewBounds.size - contentSize;
			if (excess.x > 0f) { contentPos.x -= excess.x * (contentPivot.x - 0.5f); contentSize.x = viewBounds.size.x; }
			if (excess.y > 0f) { contentPos.y -= excess.y * (contentPivot.y - 0.5f); contentSize.y = viewBounds.size.y; }
		}
		Bounds GetContentBounds()
		{
			if (m_Content == null) return new Bounds();
			Vector3[] corners = new Vector3[4];
			m_Content.GetWorldCorners(corners);
			RectTransform view = viewRect;
			Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			for (int j = 0; j < 4; j++)
			{
				Vector3 v = view.InverseTransformPoint(corners[j]);
				vMin = Vector3.Min(v, vMin);
				vMax = Vector3.Max(v, vMax);
			}
			Bounds bounds = new Bounds(vMin, Vector3.zero);
			bounds.Encapsulate(vMax);
			return bounds;
		}
		protected Vector2 CalculateOffset(Vector2 delta)
		{
			Vector2 offset = Vector2.zero;
			if (m_MovementType == MovementType.Unrestricted) return offset;
			Vector2 min = m_ContentBounds.min, max = m_ContentBounds.max;
			if (m_Horizontal)
			{
				min.x += delta.x; max.x += delta.x;
				float maxOffset = m_ViewBounds.max.x - max.x, minOffset = m_ViewBounds.min.x - min.x;
				if (minOffset < -0.001f) offset.x = minOffset;
				else if (maxOffset > 0.001f) offset.x = maxOffset;
			}
			if (m_Vertical)
			{
				min.y += delta.y; max.y += delta.y;
				float maxOffset = m_ViewBounds.max.y - max.y, minOffset = m_ViewBounds.min.y - min.y;
				if (maxOffset > 0.001f) offset.y = maxOffset;
				else if (minOffset < -0.001f) offset.y = minOffset;
			}
			return offset;
		}

		void SetHorizontalNormalizedPosition(float value) => SetNormalizedPosition(value, 0);
		void SetVerticalNormalizedPosition(float value) => SetNormalizedPosition(value, 1);
		void Hook()
		{
			if (m_HorizontalScrollbar != null) m_HorizontalScrollbar.onValueChanged.AddListener(m_OnHorizontalScrollbar ??= SetHorizontalNormalizedPosition);
			if (m_VerticalScrollbar != null) m_VerticalScrollbar.onValueChanged.AddListener(m_OnVerticalScrollbar ??= SetVerticalNormalizedPosition);
		}
		void Unhook()
		{
			if (m_HorizontalScrollbar != null && m_OnHorizontalScrollbar != null) m_HorizontalScrollbar.onValueChanged.RemoveListener(m_OnHorizontalScrollbar);
			if (m_VerticalScrollbar != null && m_OnVerticalScrollbar != null) m_VerticalScrollbar.onValueChanged.RemoveListener(m_OnVerticalScrollbar);
		}
		protected override void OnEnable() { base.OnEnable(); Hook(); }
		protected override void OnDisable() { Unhook(); m_Dragging = false; m_Scrolling = false; m_Velocity = Vector2.zero; base.OnDisable(); }
		public override bool IsActive() => base.IsActive() && m_Content != null;
	}
}
