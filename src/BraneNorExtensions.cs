/*
 * Extension helpers for touch release, clearing children, component lookups down and up the
 * hierarchy, and a position offset by a RectTransform's scaled minimum corner.
 */
using UnityEngine;

public static class BraneNorExtensions
{
	public static bool GetTouchUp(this UnityEngine.Input input)
	{
		// True with no touches or one ended touch; two or more touches always give false.
		return Input.touchCount == 0 || (Input.touchCount <= 1 && Input.GetTouch(0).phase == TouchPhase.Ended);
	}

	public static void DestroyAllChildren(this Transform t)
	{
		// The loop runs from the last child down so the indexes stay valid; Destroy only takes
		// effect at the end of the frame.
		for (int i = t.childCount - 1; i >= 0; i--)
		{
			Object.Destroy(t.GetChild(i).gameObject);
		}
	}

	public static T[] GetComponentsInChildrenIncludeSelf<T>(this Transform t)
	{
		// The true argument includes inactive children, and the transform's own object is searched
		// too.
		return t.GetComponentsInChildren<T>(true);
	}

	public static T[] GetComponentsInChildrenIncludeSelf<T>(this GameObject t)
	{
		return t.transform.GetComponentsInChildrenIncludeSelf<T>();
	}

	public static T GetComponentInParentRecursively<T>(this Transform t, bool includeSource = true) where T : class
	{
		// With includeSource false, the search starts at the parent. It returns the first match
		// found walking up, or null past the top of the hierarchy.
		for (Transform parent = includeSource ? t : t.parent; parent != null; parent = parent.parent)
		{
			T component = parent.GetComponent<T>();
			if (component != null)
			{
				return component;
			}
		}
		return null;
	}

	public static Vector2 GetPosition(this RectTransform rectTransform)
	{
		// With position x 100, rect xMin -50 and scale 2, x is 0.
		return rectTransform.position + new Vector3(rectTransform.rect.xMin * rectTransform.localScale.x, rectTransform.rect.yMin * rectTransform.localScale.y, 0f);
	}
}
