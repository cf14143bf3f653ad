// The level camera: a CameraFollow holder (with its orthographic Camera) that follows a target, given its temporary
// follows, and one parallax layer of blank placeholder sprites (4 units wide, so the layer's tiling ends).
using System.Collections.Generic;
using UnityEngine;

public static class CameraBuilder
{
	public static readonly Vector3 Offset = new Vector3(0f, 0f, -10f);

	public static CameraFollow BuildCamera(Transform parent, Transform target, params TempFollowSettings[] follows)
	{
		GameObject go = new GameObject("CameraFollow");
		go.SetActive(false);
		go.transform.SetParent(parent, false);
		go.transform.position = target.position + CameraBuilder.Offset;
		CameraFollow follow = go.AddComponent<CameraFollow>();
		MenuScene.SetField(follow, "_target", target);
		follow.followOffset = CameraBuilder.Offset;
		follow.followSpeed = 5f;
		follow.cam = MenuScene.Node(go.transform, "Camera").AddComponent<Camera>();
		follow.cam.orthographic = true;
		follow.cam.orthographicSize = 5f;
		follow.tempFollowCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		follow.paralaxItemsGradient = new Gradient();
		follow.paralaxItemsSizeCurve = AnimationCurve.Constant(0f, 1f, 1f);
		GameObject item = new GameObject("ParalaxItem");
		item.AddComponent<SpriteRenderer>().sprite = MenuScene.Sprite(400, 200);
		Frames.MakePrefab(item);
		Transform holder = MenuScene.Node(parent, "ParalaxLayer").transform;
		follow.paralaxLayers = new ParalaxLayer[] { new ParalaxLayer { paralaxHolder = holder, paralaxPrefab = item.transform, renderOrder = -10, spriteSpace = 20f, motion = 0.5f } };
		follow.defaultTempFollows = new List<TempFollowSettings>(follows);
		go.SetActive(true);
		return follow;
	}

	// A temporary follow of the target on the event, zooming to the size.
	public static TempFollowSettings Follow(Transform target, TempCameraFollowEvent on, float size)
	{
		return new TempFollowSettings { tFollowEvent = on, target = target, useCameraSizeZoom = true, targetCamSize = size, followTime = 1f, outTransitionTime = 0.5f };
	}
}
