/*
 * Overrides all four pointer handlers with empty bodies and no base call, so CustomButton's
 * pointer responses never run.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TEMPCustomButton : CustomButton
{
	public override void OnPointerDown(PointerEventData eventData)
	{
	}

	public override void OnPointerEnter(PointerEventData eventData)
	{
	}

	public override void OnPointerExit(PointerEventData eventData)
	{
	}

	public override void OnPointerUp(PointerEventData eventData)
	{
	}
}
