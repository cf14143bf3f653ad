/*
 * Sets a ScrollRect's content anchored position from the content's position minus a point of the
 * target, both in the scroll rect's local space.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectExtension
{
	public static void CenterOnItem(ScrollRect mScrollRect, RectTransform target)
	{
		RectTransform content = mScrollRect.content;
		if (target == null)
		{
			return;
		}
		
		// Needs a viewport; the canvas update keeps the positions read next current.
		if (mScrollRect.viewport != null)
		{
			Canvas.ForceUpdateCanvases();
			content.anchoredPosition = (Vector2)mScrollRect.transform.InverseTransformPoint(content.position) - (Vector2)mScrollRect.transform.InverseTransformPoint(ScrollRectExtension.GetWidgetWorldPoint(target));
		}
	}

	private static Vector3 GetWidgetWorldPoint(RectTransform target)
	{
		Vector2 pivot = target.pivot;
		// For pivots in 0..1 this is the pivot point: pivot (0,1), size 100x40 gives center
		// (50,-20) plus (-50,20), local zero.
		return target.TransformPoint(target.rect.center + Vector2.Scale(target.rect.size, (0.5f * new Vector2(Mathf.Clamp01(pivot.x) * 2f - 1f, Mathf.Clamp01(pivot.y) * 2f - 1f))));
	}

	private static Vector3 GetWorldPointInWidget(RectTransform target, Vector3 worldPoint)
	{
		return target.InverseTransformPoint(worldPoint) - (Vector3)target.rect.center;
	}
}
