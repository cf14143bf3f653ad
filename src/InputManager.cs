/*
 * Holds three input events and a canvas-to-screen scale factor read from the root canvas. Input
 * sources call a Trigger method, which passes its parameters to the subscribed handlers; OnDestroy
 * drops all handlers. The coordinate conversions rely on the factor computed in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InputManager : SinglentonMonoBehaviour<InputManager>
{
	public InputManager.JumpInputEvent OnJumpInputEvent;

	public InputManager.RunStartInputEvent OnRunStartInputEvent;

	public InputManager.RunJumpInputEvent OnRunJumpInputEvent;

	private CanvasScaler _defaultCanvasScaler;

	private Vector2 _canvasToScreenModifier;

	private CanvasScaler defaultCanvasScaler
	{
		get
		{
			return this._defaultCanvasScaler;
		}
	}

	private Vector2 canvasToScreenModifier
	{
		get
		{
			return this._canvasToScreenModifier;
		}
	}

	/// <summary>
	/// &amp;&amp; binds tighter than ||: true if the EventSystem reports UI under the pointer, or
	/// if enableTapPointerCheck is on and the pointer lies in the bottom-centre strip from a
	/// quarter to three quarters of the width and up to a fifth of the height. On 1920x1080 that
	/// strip is x 480–1440, y 0–216.
	/// </summary>
	public bool PointerIsOverUIElement()
	{
		Vector2 pointerPosition = Input.mousePosition;
		return EventSystem.current.IsPointerOverGameObject() || GameControllerBase.instance.enableTapPointerCheck && pointerPosition.x >= CommonData.GetScreenWidth() / 4f && pointerPosition.x <= CommonData.GetScreenWidth() * 0.75f && pointerPosition.y <= CommonData.GetScreenHeight() * 0.2f;
	}

	public void TriggerRunJumpInputEvent(JumpEventParams runJumpInput)
	{
		// A delegate with no subscribers is null, so each Trigger method checks before invoking.
		if (this.OnRunJumpInputEvent != null)
		{
			this.OnRunJumpInputEvent(runJumpInput);
		}
	}

	public void TriggerRunStartInputEvent(RunStartEventParams runStartInputParams)
	{
		if (this.OnRunStartInputEvent != null)
		{
			this.OnRunStartInputEvent(runStartInputParams);
		}
	}

	public void TriggerJumpInputEvent(JumpEventParams jumpInput)
	{
		if (this.OnJumpInputEvent != null)
		{
			this.OnJumpInputEvent(jumpInput);
		}
	}

	protected override void Awake()
	{
		base.Awake();
		Canvas canvas = base.gameObject.GetComponent<Canvas>();
		if (canvas == null)
		{
			throw new Exception("[InputManager] Root canvas is missing!");
		}
		this._defaultCanvasScaler = canvas.GetComponent<CanvasScaler>();
		if (this.defaultCanvasScaler == null)
		{
			throw new Exception("[InputManager] Root Canvas Scaler component is missing!");
		}
		// Screen size divided by reference resolution, computed once: a 1920x1080 screen with a
		// 960x540 reference gives (2, 2), so canvas (100, 50) maps to screen (200, 100) and back.
		this._canvasToScreenModifier = new Vector2((float)CommonData.currentScreenResolution.width / this.defaultCanvasScaler.referenceResolution.x, (float)CommonData.currentScreenResolution.height / this.defaultCanvasScaler.referenceResolution.y);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		this.OnJumpInputEvent = null;
		this.OnRunStartInputEvent = null;
		this.OnRunJumpInputEvent = null;
	}

	public Vector2 GetCanvasPositionFromScreenPosition(Vector2 screenPos)
	{
		return new Vector2(screenPos.x / this.canvasToScreenModifier.x, screenPos.y / this.canvasToScreenModifier.y);
	}

	public Vector2 GetScreenPositionFromCanvasPosition(Vector2 canvasPosition)
	{
		return new Vector2(canvasPosition.x * this.canvasToScreenModifier.x, canvasPosition.y * this.canvasToScreenModifier.y);
	}

	public delegate void JumpInputEvent(JumpEventParams input);

	public delegate void RunStartInputEvent(RunStartEventParams runStartInputParams);

	public delegate void RunJumpInputEvent(JumpEventParams input);
}
