/*
 * Builds a follow camera around a target transform, steps one frame, then moves the target or
 * raises events and checks where the camera and its parallax layer end up and which transform the
 * camera follows. Temporary follows are driven both by an enemy death and by direct TempFollow
 * calls.
 */
using UnityEngine;
using Xunit;

// The camera follows its target at its speed with the parallax, and temporary follows on events.
[Collection("Unity")]
public class CameraTests
{
	static CameraFollow Build(Transform target, params TempFollowSettings[] follows)
	{
		// A test moves nothing until the frame after the camera is built.
		CameraFollow follow = CameraBuilder.BuildCamera(null, target, follows);
		Frames.Step();
		return follow;
	}

	[Fact]
	public void CameraMovesTowardItsTargetAtFollowSpeedAndTheParalaxWithIt()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		Transform target = new GameObject("Target").transform;
		CameraFollow follow = Build(target);
		Transform layer = follow.paralaxLayers[0].paralaxHolder;
		// The first parallax layer has to be built with 5 children.
		Assert.Equal(5, layer.childCount);
		Vector3 start = follow.transform.position;
		Vector3 layerStart = layer.position;
		target.position = new Vector3(10f, 0f, 0f);
		Frames.Run(1f);
		// After one second of frames the camera has moved 5 of the target's 10 units on x, and the
		// layer 5 × 0.5 = 2.5, both to three decimals.
		Assert.Equal(start.x + 5f, follow.transform.position.x, 3);
		Assert.Equal(layerStart.x + 5f * 0.5f, layer.position.x, 3);
	}

	[Fact]
	public void EnemyDeathFollowTurnsToTheEnemyThenBackToThePlayer()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		// The static limb list survives between tests and is cleared before a new level is built.
		StickmanPhysicsAnimation.PhysicsLimbs.Clear();
		KillerScene.Build(1);
		KillerGC game = (KillerGC)GameControllerBase.instance;
		Transform hips = Shared.getMasterBody.transform;
		CameraFollow follow = Build(hips, new TempFollowSettings { tFollowEvent = TempCameraFollowEvent.OnEnemyDeath });
		StickmanEnemy enemy = game.enemies[0];
		enemy.death.tFollowSettings = new TempFollowSettings { target = enemy.transform, followTime = 1f, outTransitionTime = 0.5f };
		enemy.CallDeath();
		Frames.Step();
		Assert.Equal(enemy.transform, follow.target);
		Assert.False(follow.TempCoroutineStoped());
		// At 1.3 s the enemy is still the target even past its followTime of 1; by 1.6 s the 0.5 s
		// out transition has ended, the hips are followed again and the coroutine has stopped.
		Frames.Run(1.3f);
		Assert.Equal(enemy.transform, follow.target);
		Frames.Run(0.3f);
		Assert.Equal(hips, follow.target);
		Assert.True(follow.TempCoroutineStoped());
	}

	[Fact]
	public void OnlyOnceFollowPlaysOneTimeAndForceFollowIsNotReplaced()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		PlayerBuilder.BuildPlayer(null);
		Transform player = Shared.getMasterBody.transform;
		Transform a = new GameObject("A").transform;
		Transform b = new GameObject("B").transform;
		CameraFollow follow = Build(player);
		TempFollowSettings once = new TempFollowSettings { target = a, onlyOnce = true, forceFollow = true, followTime = 1f, outTransitionTime = 0f };
		follow.TempFollow(once);
		// The forced follow of A must not be replaced by this request for B.
		follow.TempFollow(new TempFollowSettings { target = b, followTime = 1f });
		Assert.Equal(a, follow.target);
		Frames.Run(1.1f);
		Assert.Equal(player, follow.target);
		// An onlyOnce follow that has already played is ignored, so the camera keeps the player.
		follow.TempFollow(once);
		Assert.Equal(player, follow.target);
	}
}
