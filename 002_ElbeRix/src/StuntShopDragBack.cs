using System.Collections;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Stunt shop button that keeps pointer hover state in isHovered and drives its Animator.
/// </summary>
public class StuntShopDragBack : CustomButton
{
	public StuntShopManager stuntShopManager;

	public bool isHovered = false;

	public Animator animator;

	public Graphic[] raycastTargets;

	public void SetRaycastTarget(bool raycastTarget)
	{
	}

	public void SetAllGraphicsAlpha(float alphaValue)
	{
	}

	public void SetActive(bool active)
	{
	}

	public override void OnPointerEnter(PointerEventData eventData)
	{
	}

	public override void OnPointerExit(PointerEventData eventData)
	{
	}

	/// <summary>
	/// Coroutine that waits ticksDelay steps, one by default, before applying _isHovered.
	/// </summary>
	private IEnumerator delay(bool _isHovered, int ticksDelay = 1)
	{
		return null;
	}
}
