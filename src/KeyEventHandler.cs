/*
 * Maps the Escape key to closing: the one registered close handler gets CloseEvent, and with none
 * registered the application quits. The instance is found lazily, looking first at the cache, then
 * the scene, and otherwise creating a new GameObject.
 */
using System;
using UnityEngine;

public class KeyEventHandler : MonoBehaviour
{
	private static KeyEventHandler _instance;

	public ICloseEventHandler currentCloseHandler;

	public static KeyEventHandler instance
	{
		get
		{
			if (KeyEventHandler._instance != null)
			{
				return KeyEventHandler._instance;
			}
			KeyEventHandler._instance = (UnityEngine.Object.FindObjectOfType(typeof(KeyEventHandler)) as KeyEventHandler);
			if (KeyEventHandler._instance != null)
			{
				return KeyEventHandler._instance;
			}
			Debug.Log("KeyEventHandler GameObject creating");
			GameObject handlerObject = new GameObject("KeyEventHandler");
			KeyEventHandler._instance = handlerObject.AddComponent<KeyEventHandler>();
			return KeyEventHandler._instance;
		}
	}

	/// <summary>
	/// Replaces any earlier handler; passing null makes Escape quit again.
	/// </summary>
	public void SetCloseEventHandler(ICloseEventHandler handler)
	{
		this.currentCloseHandler = handler;
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.FireCloseEvent();
		}
	}

	private void FireCloseEvent()
	{
		if (this.currentCloseHandler != null)
		{
			this.currentCloseHandler.CloseEvent();
			return;
		}
		CommonData.ApplicationQuit();
	}
}
