/*
 * Places the follow camera when a level starts. In play mode, StartCamera turns off the input
 * manager's object and waits one end of frame before it reads the player. It then aims
 * cameraFollow at the player, makes the camera orthographic and checks the target list. Input
 * comes back on one end of frame later. ExecuteInEditMode makes Start run in the editor too, which
 * is why StartCamera only acts while Application.isPlaying. RestartCamera repeats the setup
 * without turning input off or changing the follow target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public partial class StartMoveCamera : MonoBehaviour
{
	public void CallBack(Callback callback)
	{
		this.callbacks.Add(callback);
	}

	private void Start()
	{
		base.StartCoroutine(this.StartCamera());
		base.StartCoroutine(this.Enter());
	}

	private IEnumerator StartCamera()
	{
		if (Application.isPlaying)
		{
			SinglentonMonoBehaviour<InputManager>.instance.gameObject.SetActive(false);
			// Waits for the end of the frame before reading the player from the game controller.
			yield return new UnityEngine.WaitForEndOfFrame();
			this.cameraFollow.target = GameControllerBase.instance.stickmanPlayer.transform;
			Camera camera = this.GetComponent<Camera>();
			camera.orthographic = true;
			this.CheckTarget();
			yield return new UnityEngine.WaitForEndOfFrame();
			SinglentonMonoBehaviour<InputManager>.instance.gameObject.SetActive(true);
		}
		yield break;
	}

	private IEnumerator RestartCamera()
	{
		yield return new UnityEngine.WaitForEndOfFrame();
		Camera camera = this.GetComponent<Camera>();
		camera.orthographic = true;
		this.CheckTarget();
		yield return new UnityEngine.WaitForEndOfFrame();
		SinglentonMonoBehaviour<InputManager>.instance.gameObject.SetActive(true);
		yield break;
	}

	private void CheckTarget()
	{
		// An index past the end of the list, or an empty list, leaves the camera where it is.
		if (this.currentTarget < this.targets.Count)
		{
			// At most one null target is skipped, and only if it is not the last. With targets
			// [null, null] and currentTarget 0, the index moves to 1, which is also null, so the
			// camera snaps.
			if (this.targets[this.currentTarget] == null && this.currentTarget < this.targets.Count - 1)
			{
				this.currentTarget++;
			}
			if (this.targets[this.currentTarget] == null)
			{
				this.EndMoveCamera();
			}
		}
	}

	private void EndMoveCamera()
	{
		this.CameraMoveToTarget();
	}

	private void CameraMoveToTarget()
	{
		// The camera jumps straight to the player plus followOffset, with no tween.
		this.cameraFollow.transform.position = this.cameraFollow.target.position + this.cameraFollow.followOffset;
	}

	[SerializeField]
	private CameraFollow cameraFollow;

	private Transform cameraTransform;

	private int currentTarget;

	private float speed;

	public List<Transform> targets;

	private List<Callback> callbacks;
}
