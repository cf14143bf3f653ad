// Stand-in for the Unity engine (RectTransform): anchors, pivot, sizeDelta and the rect computed from them; no layout pass, no rendering.
using System;

namespace UnityEngine
{
	public sealed partial class RectTransform : Transform
	{

		internal Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		internal Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		internal Vector2 m_AnchoredPosition = Vector2.zero;
		internal Vector2 m_SizeDelta = new Vector2(100f, 100f);
		internal Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
		internal float m_PosZ;

		public RectTransform() { }

		public Vector2 anchorMin { get => m_AnchorMin; set { m_AnchorMin = value; hasChanged = true; } }
		public Vector2 anchorMax { get => m_AnchorMax; set { m_AnchorMax = value; hasChanged = true; } }
		public Vector2 anchoredPosition { get => m_AnchoredPosition; set { m_AnchoredPosition = value; hasChanged = true; } }
		public Vector2 sizeDelta { get => m_SizeDelta; set { m_SizeDelta = value; hasChanged = true; } }
		public Vector2 pivot { get => m_Pivot; set { m_Pivot = value; hasChanged = true; } }

		Rect? ParentRect => m_Parent is RectTransform p ? p.rect : (Rect?)null;

		public Rect rect
		{
			get
			{
				Vector2 size = m_SizeDelta;
				Rect? pr = ParentRect;
				if (pr.HasValue)
				{
					size.x += pr.Value.width * (m_AnchorMax.x - m_AnchorMin.x);
					size.y += pr.Value.height * (m_AnchorMax.y - m_AnchorMin.y);
				}
				return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
			}
		}

		Vector2 AnchorReference()
		{
			Rect? pr = ParentRect;
			if (!pr.HasValue) return Vector2.zero;
			Rect r = pr.Value;
			float ax = m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x;
			float ay = m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y;
			return new Vector2(r.xMin + r.width * ax, r.yMin + r.height * ay);
		}
		internal override Vector3 GetLocalPosition()
		{
			Vector2 a = AnchorReference();
			return new Vector3(a.x + m_AnchoredPosition.x, a.y + m_AnchoredPosition.y, m_PosZ);
		}
		internal override void SetLocalPosition(Vector3 v)
		{
			Vector2 a = AnchorReference();
			m_AnchoredPosition = new Vector2(v.x - a.x, v.y - a.y);
			m_PosZ = v.z;
		}

		public void GetLocalCorners(Vector3[] fourCornersArray)
		{
			if (fourCornersArray == null || fourCornersArray.Length < 4) { Debug.LogError("Calling GetLocalCorners with an array that is null or has less than 4 elements."); return; }
			Rect r = rect;
			fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
			fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
			fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
			fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
		}
		public void GetWorldCorners(Vector3[] fourCornersArray)
		{
			if (fourCornersArray == null || fourCornersArray.Length < 4) { Debug.LogError("Calling GetWorldCorners with an array that is null or has less than 4 elements."); return; }
			GetLocalCorners(fourCornersArray);
			for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
		}

		internal void CopyRectFrom(RectTransform s)
		{
			m_AnchorMin = s.m_AnchorMin; m_AnchorMax = s.m_AnchorMax; m_AnchoredPosition = s.m_AnchoredPosition;
			m_SizeDelta = s.m_SizeDelta; m_Pivot = s.m_Pivot; m_PosZ = s.m_PosZ;
		}
	}
}
