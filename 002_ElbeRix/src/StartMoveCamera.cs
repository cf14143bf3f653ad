using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public partial class StartMoveCamera : MonoBehaviour
{
	public void CallBack(Callback get)
	{
		this.callbacks.Add(get);
	}

	private void Start()
	{
		base.StartCoroutine(this.StartCamera());
	}

	/// <summary>
	/// The component also runs in edit mode, so setup happens only in play mode. Player control
	/// stays blocked until setup finishes.
	/// </summary>
	private IEnumerator StartCamera()
	{
		if (Application.isPlaying)
		{
			MasterManager.Instance.CanControl = false;
			// Waits for the end of the frame before reading the player from MasterManager.
			yield return new UnityEngine.WaitForEndOfFrame();
			CameraFollow cameraFollow = this.cameraFollow;
			cameraFollow.target = MasterManager.Instance.player.transform;
			Camera component = this.GetComponent<Camera>();
			component.orthographic = true;
			this.CheckTarget();
			yield return new UnityEngine.WaitForEndOfFrame();
			// Control returns one frame after the target check.
			MasterManager.Instance.CanControl = true;
		}
		yield break;
	}

	private IEnumerator RestartCamera()
	{
		yield return new UnityEngine.WaitForEndOfFrame();
		Camera component = this.GetComponent<Camera>();
		component.orthographic = true;
		this.CheckTarget();
		yield return new UnityEngine.WaitForEndOfFrame();
		MasterManager.Instance.CanControl = true;
		yield break;
	}

	/// <summary>
	/// Skips at most one null waypoint. If the next one is also null, the camera move ends. Past
	/// the end of the list, nothing happens.
	/// </summary>
	private void CheckTarget()
	{
		if (this.currentTarget < this.targets.Count)
		{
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

	[SerializeField]
	private CameraFollow cameraFollow;

	private Transform cameraTransform;

	private int currentTarget;

	private float speed;

	public List<Transform> targets;

	private List<Callback> callbacks;
}
