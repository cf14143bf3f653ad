using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public partial class TempFollowSettings
{
	/// <summary>
	/// Runs for followTime plus outTransitionTime seconds, blending the orthographic size
	/// between its start value and targetCamSize.
	/// </summary>
	public IEnumerator RunFollow()
	{
		startTime = Time.time;
		endTime = startTime + followTime + outTransitionTime;
		cameraFollowScript = CameraFollow.instance;
		startCameraPosition = cameraFollowScript.transform.position;
		startCameraSize = cameraFollowScript.cam.orthographicSize;
		if (useCameraSizeZoom)
		{
			startCameraSize = cameraFollowScript.cam.orthographicSize;
		}
		startPosition = cameraFollowScript.transform.position;
		followOffset = target.position - startCameraPosition;
		while (Time.time < endTime)
		{
			followPosition = target.position - followOffset;
			if (useCameraSizeZoom)
			{
				// The ratio reaches 1 halfway through delayBeforeFollow + outTransitionTime +
				// followTime. For example, a 4 s total gives 1 at 2 s, before the curve is
				// applied.
				sizeRatio = (Time.time - startTime) / (delayBeforeFollow + outTransitionTime + followTime) * 2f;
				sizeRatio = cameraFollowScript.tempFollowCurve.Evaluate(sizeRatio);
				cameraFollowScript.cam.orthographicSize = (1f - sizeRatio) * startCameraSize + sizeRatio * targetCamSize;
			}
			yield return new WaitForEndOfFrame();
		}
		cameraFollowScript.targetPosition = startPosition;
		cameraFollowScript = null;
	}

	public TempCameraFollowEvent tFollowEvent;

	public bool onlyOnce;

	public bool canPlay = true;

	public bool forceFollow;

	public bool useCameraSizeZoom;

	public Transform behaviourHolderTransform;

	private float startTime;

	private float endTime;

	private CameraFollow cameraFollowScript;

	private Vector3 startCameraPosition;

	private float startCameraSize;

	private Vector3 startPosition;

	private Vector3 followOffset;

	private Vector3 followPosition;

	private float sizeRatio;
}
