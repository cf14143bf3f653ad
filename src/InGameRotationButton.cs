/*
 * Tracks whether the button is held: isPressed turns true on pointer down and false on up, exit or
 * enter, and InGameCanvasController.Update rotates the weapon by direction each frame while it
 * holds.
 */
using UnityEngine.EventSystems;

public class InGameRotationButton : CustomButton
{
	public int direction;

	public bool isPressed;

	public override void OnPointerDown(PointerEventData eventData)
	{
		base.OnPointerDown(eventData);
		isPressed = true;
	}

	public override void OnPointerUp(PointerEventData eventData)
	{
		base.OnPointerUp(eventData);
		isPressed = false;
	}

	public override void OnPointerExit(PointerEventData eventData)
	{
		base.OnPointerExit(eventData);
		isPressed = false;
	}

	/// <summary>
	/// Entering again while still held does not resume the press; a new pointer down is needed.
	/// </summary>
	public override void OnPointerEnter(PointerEventData eventData)
	{
		base.OnPointerEnter(eventData);
		isPressed = false;
	}
}
