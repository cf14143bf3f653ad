using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Starts the run: a press sends a run-start input with this button's force and speed through the
/// InputManager. The direction is left zero, so the stickman runs the way it faces.
/// </summary>
public class RunStartButton : CustomButton
{
	public float runForce;

	public float runSpeed = 1f;

	public override void OnPointerDown(PointerEventData eventData)
	{
		base.OnPointerDown(eventData);
		SinglentonMonoBehaviour<InputManager>.instance.TriggerRunStartInputEvent(new RunStartEventParams(this.runForce, this.runSpeed, false, Vector2.zero));
	}
}
