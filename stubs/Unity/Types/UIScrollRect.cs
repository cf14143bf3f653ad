// Stand-in for the Unity engine (UnityEngine.UI.ScrollRect): Unity's drag, inertia, clamping and normalized-position rules over plain RectTransforms; no rendering.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[SelectionBase, ExecuteAlways, DisallowMultipleComponent, RequireComponent(typeof(RectTransform))]
	public partial class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler, ICanvasElement, ILayoutElement, ILayoutGroup
	{
		[Serializable] public partial class ScrollRectEvent : UnityEvent<Vector2> { }

		[SerializeField] RectTransform m_Content, m_Viewport;
		[SerializeField] bool m_Horizontal = true, m_Vertical = true;
		[SerializeField] float m_Elasticity = 0.1f, m_DecelerationRate = 0.135f;
		[SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

		Vector2 m_Velocity,m_PrevPosition;
		protected Bounds m_ContentBounds, m_ViewBounds;
		Bounds m_PrevContentBounds, m_PrevViewBounds;

		protected ScrollRect() { }

		public RectTransform content { get => m_Content; set => m_Content = value; }
		public bool horizontal { get => m_Horizontal; set => m_Horizontal = value; }
		public bool vertical { get => m_Vertical; set => m_Vertical = value; }
		public RectTransform viewport { get => m_Viewport; set => m_Viewport = value; }
		public Vector2 velocity { get => m_Velocity; set => m_Velocity = value; }
		protected RectTransform viewRect => m_Viewport != null ? m_Viewport : (RectTransform)transform;

		public Vector2 normalizedPosition => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
		public float horizontalNormalizedPosition { get => GetNormalizedPosition(0); set => SetNormalizedPosition(value, 0); }
		public float verticalNormalizedPosition { get => GetNormalizedPosition(1); set => SetNormalizedPosition(value, 1); }

		float GetNormalizedPosition(int axis)
		{
			UpdateBounds();
			float contentSize = m_ContentBounds.size[axis], viewSize = m_ViewBounds.size[axis], viewMin = m_ViewBounds.min[axis], contentMin = m_ContentBounds.min[axis];
			if (contentSize <= viewSize || Mathf.Approximately(contentSize, viewSize)) return viewMin > contentMin ? 1f : 0f;
			return (viewMin - contentMin) / (contentSize - viewSize);
		}

		protected virtual void SetNormalizedPosition(float value, int axis)
		{
			if (m_Content == null) return;
			UpdateBounds();
			float hiddenLength = m_ContentBounds.size[axis] - m_ViewBounds.size[axis];
			Vector2 anchored = m_Content.anchoredPosition;
			float newAnchored = anchored[axis] + (m_ViewBounds.min[axis] - value * hiddenLength) - m_ContentBounds.min[axis];
			if (Mathf.Abs(anchored[axis] - newAnchored) <= 0.01f) return;
			anchored[axis] = newAnchored;
			m_Content.anchoredPosition = anchored;
			m_Velocity[axis] = 0f;
			UpdateBounds();
		}

		/// <summary>
		/// No movement type or inertia setting is consulted here. Content past the view always
		/// springs back by SmoothDamp, as with Unity's Elastic type, and free velocity always
		/// decays, as with inertia on. Unity's LateUpdate also updates attached scrollbars, which
		/// this stub does not.
		/// </summary>
		protected virtual void LateUpdate()
		{
			if (m_Content == null) return;
			UpdateBounds();
			float deltaTime = Time.unscaledDeltaTime;
			Vector2 offset = CalculateOffset();
			if (deltaTime > 0f && (offset != Vector2.zero || m_Velocity != Vector2.zero))
			{
				Vector2 position = m_Content.anchoredPosition;
				for (int axis = 0; axis < 2; axis++)
				{
					if (offset[axis] != 0f)
					{
						float speed = m_Velocity[axis];
						position[axis] = Mathf.SmoothDamp(position[axis], position[axis] + offset[axis], ref speed, m_Elasticity, Mathf.Infinity, deltaTime);
						m_Velocity[axis] = Mathf.Abs(speed) < 1f ? 0f : speed;
					}
					else
					{
						m_Velocity[axis] *= Mathf.Pow(m_DecelerationRate, deltaTime);
						if (Mathf.Abs(m_Velocity[axis]) < 1f) m_Velocity[axis] = 0f;
						position[axis] += m_Velocity[axis] * deltaTime;
					}
				}
				if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
				if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
				if (position != m_Content.anchoredPosition) { m_Content.anchoredPosition = position; UpdateBounds(); }
			}
			if (m_ViewBounds != m_PrevViewBounds || m_ContentBounds != m_PrevContentBounds || m_Content.anchoredPosition != m_PrevPosition)
			{
				m_OnValueChanged.Invoke(normalizedPosition);
				m_PrevPosition = m_Content.anchoredPosition; m_PrevViewBounds = m_ViewBounds; m_PrevContentBounds = m_ContentBounds;
			}
		}

		protected void UpdateBounds()
		{
			Rect vr = viewRect.rect;
			m_ViewBounds = new Bounds(vr.center, vr.size);
			if (m_Content == null) { m_ContentBounds = new Bounds(); return; }
			Vector3[] corners = new Vector3[4];
			m_Content.GetWorldCorners(corners);
			RectTransform view = viewRect;
			Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
			for (int j = 0; j < 4; j++) { Vector3 v = view.InverseTransformPoint(corners[j]); vMin = Vector3.Min(v, vMin); vMax = Vector3.Max(v, vMax); }
			m_ContentBounds = new Bounds(vMin, Vector3.zero);
			m_ContentBounds.Encapsulate(vMax);
			Vector3 excess = m_ViewBounds.size - m_ContentBounds.size, contentSize = m_ContentBounds.size, contentPos = m_ContentBounds.center;
			Vector2 contentPivot = m_Content.pivot;
			if (excess.x > 0f) { contentPos.x -= excess.x * (contentPivot.x - 0.5f); contentSize.x = m_ViewBounds.size.x; }
			if (excess.y > 0f) { contentPos.y -= excess.y * (contentPivot.y - 0.5f); contentSize.y = m_ViewBounds.size.y; }
			m_ContentBounds.size = contentSize;
			m_ContentBounds.center = contentPos;
		}
		protected Vector2 CalculateOffset()
		{
			Vector2 offset = Vector2.zero;
			if (m_Horizontal)
			{
				float maxOffset = m_ViewBounds.max.x - m_ContentBounds.max.x, minOffset = m_ViewBounds.min.x - m_ContentBounds.min.x;
				if (minOffset < -0.001f) offset.x = minOffset;
				else if (maxOffset > 0.001f) offset.x = maxOffset;
			}
			if (m_Vertical)
			{
				float maxOffset = m_ViewBounds.max.y - m_ContentBounds.max.y, minOffset = m_ViewBounds.min.y - m_ContentBounds.min.y;
				if (maxOffset > 0.001f) offset.y = maxOffset;
				else if (minOffset < -0.001f) offset.y = minOffset;
			}
			return offset;
		}

		protected override void OnDisable() { m_Velocity = Vector2.zero; base.OnDisable(); }
	}
}
