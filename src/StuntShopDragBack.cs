/*
 * A shop button that can grey itself out, turn its raycast targets on or off, and set the
 * animator's isHovered flag when the pointer enters or leaves. Each pointer event starts a
 * coroutine that waits the given number of frames before storing the hover state and passing it to
 * the animator.
 */
using System.Collections;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class StuntShopDragBack : CustomButton
{
	public StuntShopManager stuntShopManager;

	public bool isHovered = false;

	public Animator animator;

	public Graphic[] raycastTargets;

	public void SetRaycastTarget(bool raycastTarget)
	{
		foreach (Graphic graphic in this.raycastTargets)
		{
			graphic.raycastTarget = raycastTarget;
		}
	}

	/// <summary>
	/// Gives every graphic under this object that alpha (a lower one greys the drag back out).
	/// </summary>
	public void SetAllGraphicsAlpha(float alphaValue)
	{
		foreach (Graphic graphic in base.GetComponentsInChildren<Graphic>())
		{
			Color color = graphic.color;
			color.a = alphaValue;
			graphic.color = color;
		}
	}

	public void SetActive(bool active)
	{
		base.gameObject.SetActive(active);
	}

	public override void OnPointerEnter(PointerEventData eventData)
	{
		base.OnPointerEnter(eventData);
		base.StartCoroutine(this.delay(true, 1));
	}

	public override void OnPointerExit(PointerEventData eventData)
	{
		base.OnPointerExit(eventData);
		base.StartCoroutine(this.delay(false, 1));
	}

	/// <summary>
	/// A ticksDelay of 1 yields once, so the state lands on the next frame; with zero or less it is
	/// applied at once, inside StartCoroutine.
	/// </summary>
	private IEnumerator delay(bool _isHovered, int ticksDelay = 1)
	{
		for (int i = 0; i < ticksDelay; i++)
		{
			yield return null;
		}
		this.isHovered = _isHovered;
		this.animator.SetBool("isHovered", _isHovered);
	}
}
