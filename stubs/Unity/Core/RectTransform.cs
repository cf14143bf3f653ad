// Stand-in for the Unity engine (RectTransform): anchors, pivot, sizeDelta and the rect computed from them; no layout pass, no rendering.
namespace UnityEngine
{
	public sealed partial class RectTransform : Transform
	{
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition { get; set; }
		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		internal float m_PosZ;

		public Rect rect
		{
			get
			{
				Vector2 size = sizeDelta;
				if (m_Parent is RectTransform p)
				{
					Rect pr = p.rect;
					size.x += pr.width * (anchorMax.x - anchorMin.x);
					size.y += pr.height * (anchorMax.y - anchorMin.y);
				}
				return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
			}
		}

		Vector2 AnchorReference()
		{
			if (!(m_Parent is RectTransform p)) return Vector2.zero;
			Rect r = p.rect;
			return new Vector2(r.xMin + r.width * (anchorMin.x + (anchorMax.x - anchorMin.x) * pivot.x), r.yMin + r.height * (anchorMin.y + (anchorMax.y - anchorMin.y) * pivot.y));
		}
		internal override Vector3 GetLocalPosition()
		{
			Vector2 a = AnchorReference();
			return new Vector3(a.x + anchoredPosition.x, a.y + anchoredPosition.y, m_PosZ);
		}
		internal override void SetLocalPosition(Vector3 v)
		{
			Vector2 a = AnchorReference();
			anchoredPosition = new Vector2(v.x - a.x, v.y - a.y);
			m_PosZ = v.z;
		}

		/// <summary>
		/// The array is indexed directly, so a null or short array throws here, whereas Unity logs
		/// an error and leaves the array alone.
		/// </summary>
		public void GetWorldCorners(Vector3[] fourCornersArray)
		{
			Rect r = rect;
			fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin, 0f));
			fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax, 0f));
			fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
			fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin, 0f));
		}

		internal void CopyRectFrom(RectTransform s)
		{
			anchorMin = s.anchorMin; anchorMax = s.anchorMax; anchoredPosition = s.anchoredPosition;
			sizeDelta = s.sizeDelta; pivot = s.pivot; m_PosZ = s.m_PosZ;
		}
	}
}
