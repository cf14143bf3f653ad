/*
 * Tests the player built by PlayerBuilder against a small game controller that does nothing but
 * count OnPlayerDeath calls. Each test first calls Clean to wipe frame state, saved prefs, the
 * start-motion event and the static physics-limb list. Build then creates the controller and the
 * player and steps one frame. Input buttons are driven straight through their pointer handlers,
 * and frames are stepped until the checked state is reached. The barrel test instead boots the
 * program and loads a level scene, so it uses the player held by that scene's controller.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

// The player stickman (built by PlayerBuilder) jumping, rotating, taking damage and dying.
[Collection("Unity")]
public class PlayerTests
{
	/// <summary>
	/// Counts deaths so a test can check that the controller hears of a death exactly once, even
	/// when damage keeps arriving.
	/// </summary>
	class TestGC : GameControllerBase
	{
		public int deaths;

		public override void OnPlayerDeath()
		{
			this.deaths++;
		}
	}

	/// <summary>
	/// Static so Build can replace it in every test and the asserts can read its count; each Build
	/// overwrites it with a fresh controller.
	/// </summary>
	static TestGC gc;

	/// <summary>
	/// PhysicsLimbs is a static list, so without clearing it here the limbs of an earlier test's
	/// player would stay in it.
	/// </summary>
	static void Clean()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		GameEvents.OnStartMotion = null;
		StickmanPhysicsAnimation.PhysicsLimbs.Clear();
	}

	/// <summary>
	/// withInput is passed on to PlayerBuilder.BuildPlayer; the input tests pass true so the jump
	/// and rotation buttons found by name exist. The single step lets the new components run their
	/// first frame before the test uses them.
	/// </summary>
	static StickmanPlayer Build(bool withInput = true)
	{
		gc = new GameObject("GC").AddComponent<TestGC>();
		StickmanPlayer player = PlayerBuilder.BuildPlayer(null, withInput);
		Frames.Step();
		return player;
	}

	/// <summary>
	/// Returns the first loaded component of type T with exactly that object name; First throws if
	/// none matches, so a missing button fails at the lookup.
	/// </summary>
	static T Find<T>(string name) where T : Component
	{
		return Object.FindObjectsOfType<T>().First(c => c.name == name);
	}

	static PointerEventData Pointer()
	{
		return new PointerEventData(EventSystem.current);
	}

	[Fact]
	public void JumpReleasedAtHalfProgressSetsLimbsVelocity()
	{
		Clean();
		StickmanPlayer player = Build();
		JumpStartButton jump = Find<JumpStartButton>("JumpStartButton");
		jump.OnPointerDown(Pointer());
		// Steps one frame at a time while the button is held; charge grows per frame and may
		// overshoot 50 slightly, hence the 50..51 range below.
		while (jump.getProgress < 50f)
		{
			Frames.Step();
		}
		float progress = jump.getProgress;
		jump.OnPointerUp(Pointer());

		// Charge 50 of 100 on jumpForce 20: force 10 along the arrow at 55 degrees (30..80 at 50).
		Assert.InRange(progress, 50f, 51f);
		// Vector3.right turned 55 degrees about z gives about (0.574, 0.819, 0).
		Vector3 direction = Quaternion.Euler(0f, 0f, 55f) * Vector3.right;
		// Expected velocity is direction × jumpForce × progress / 100; every limb must carry that
		// same velocity.
		AssertLimbsVelocity(player, direction * player.jumpForce * progress * 0.01f);
		Assert.True(player.physicsAnimationController.usePhysicsAnimation);

		// The HUD's jump button while running: a run jump with the full jumpForce.
		player.GetJumpInput();
		// Same direction as the charged jump but scaled by the whole jumpForce, so magnitude 20
		// when jumpForce is 20.
		AssertLimbsVelocity(player, direction * player.jumpForce);
	}

	/// <summary>
	/// Fails unless each physics limb's velocity is within 0.001 (magnitude of the difference) of
	/// expected; the message names the limb and its actual velocity.
	/// </summary>
	static void AssertLimbsVelocity(StickmanPlayer player, Vector3 expected)
	{
		foreach (StickmanPhysicsLimb limb in player.physicsAnimationController.physicsController.physicsLimbs)
		{
			Assert.True((limb.rb.velocity - expected).magnitude < 1e-3f, limb.name + " " + limb.rb.velocity);
		}
	}

	[Fact]
	public void HeldRotationButtonTurnsTorqueOnInItsDirection()
	{
		Clean();
		StickmanPlayer player = Build();
		// appliedTorques records each torque added to this rigidbody, so its last entry and its
		// count show what the latest frame did.
		Rigidbody body = player.physicsAnimationController.physicsController.physicsLimbs[1].rb;
		InGameRotationButton left = Find<InGameRotationButton>("LeftRotationButton");
		left.OnPointerDown(Pointer());
		Frames.Step();
		// Held in the air, the left button adds a positive z torque equal to airTorqueForce,
		// compared to three decimals.
		Assert.Equal(player.airTorqueForce, body.appliedTorques.Last().z, 3);

		left.OnPointerUp(Pointer());
		// Comparing the count before and after one more frame proves that releasing the button
		// stops adding torque.
		int count = body.appliedTorques.Count;
		Frames.Step();
		Assert.Equal(count, body.appliedTorques.Count);

		// On the ground the clockwise button turns with the ground torque.
		GameObject ground = new GameObject("Ground");
		// A collision with the ground object is sent straight to the limb; the last assert shows
		// it switches the torque to groundTorqueForce.
		body.SendMessage("OnCollisionEnter", new Collision { gameObject = ground });
		Find<InGameRotationButton>("RightRotationButton").OnPointerDown(Pointer());
		Frames.Step();
		Frames.Step();
		// Clockwise is negative z, so the last torque must be the negated groundTorqueForce.
		Assert.Equal(-player.groundTorqueForce, body.appliedTorques.Last().z, 3);
	}

	[Fact]
	public void BulletDamageLowersHealthAndKillsOnce()
	{
		Clean();
		StickmanPlayer player = Build();
		int deathEvents = 0;
		player.onPlayerDeath += () => deathEvents++;
		player.bulletDamageOutfitProtectionPercent = 20f;
		StickmanPhysicsLimb head = player.physicsAnimationController.physicsController.physicsLimbs[2];

		// 1000 × bulletDamageModifier 25 × 0.001, less 20 percent: 20.
		head.GetBulletDamage(new BulletDamageArgs(1000f));
		Assert.Equal(80f, player.health, 3);
		Assert.False(player.dead);

		// Each 4000 hit is worth 4000 × 25 × 0.001 × 0.8 = 80: the first takes health from 80 to
		// 0, the second lands on a dead player, and both death counts must still be 1.
		head.GetBulletDamage(new BulletDamageArgs(4000f));
		head.GetBulletDamage(new BulletDamageArgs(4000f));
		Assert.True(player.dead);
		Assert.Equal(1, gc.deaths);
		Assert.Equal(1, deathEvents);

		// ResetPlayer must clear dead and restore the full health of 100.
		player.ResetPlayer();
		Assert.False(player.dead);
		Assert.Equal(100f, player.health, 3);
	}

	[Fact]
	public void ABarrelExplodingAtThePlayerHitsEachLimbAsACollision()
	{
		Clean();
		// Booting and loading a scene gives a real game controller and barrel, unlike Build.
		Program.Boot();
		SceneManager.LoadScene("Killer_1");
		Frames.Step();
		StickmanPlayer player = GameControllerBase.instance.stickmanPlayer;
		ExplosiveBarrel barrel = Object.FindObjectOfType<ExplosiveBarrel>();
		// Placing the player on the barrel puts every limb inside the blast.
		player.transform.position = barrel.transform.position;
		barrel.GetBulletDamage(new BulletDamageArgs(1f));
		// 11 limbs × explosionDamage 100 × collisionDamageModifier 2 × 0.001.
		Assert.Equal(100f - 11 * 0.2f, player.health, 3);
	}

	[Fact]
	public void SavedAbilitiesRaiseHealthAndPairingFindsEachForearm()
	{
		Clean();
		PlayerPrefs.SetString(DataString.ABILITY_ + "health", "2,2,2,1,0");
		// Built without input, since only health and the weapon IK pairing are checked.
		StickmanPlayer player = Build(false);

		// Two used levels above the first: +50 percent.
		Assert.Equal(150f, player.health, 3);
		// The extended hand must resolve to the left forearm; the twist hand and its physics limb
		// must both resolve to the right one.
		StickmanWeaponIK ik = player.physicsAnimationController.stickmanWeaponIK;
		Assert.Equal("forearm_l", ik.extendedHand.GetLimbName());
		Assert.Equal("forearm_r", ik.twistHand.GetLimbName());
		Assert.Equal("forearm_r", ik.twistHandPhysicsLimb.GetLimbName());
	}

	[Fact]
	public void MatchJointsInfoKeepsMinAndMax()
	{
		Clean();
		StickmanPlayer player = Build(false);
		StickmanAnimationController skeleton = player.physicsAnimationController.animationController;
		skeleton.gameObject.AddComponent<StickmanMeshTransform>().connectedBone = skeleton.animationLimbs[1].transform;
		// Limits set on animation limb 4 must reach physics limb 4's hinge joint unchanged, -10 to
		// 40.
		skeleton.animationLimbs[4].limits = new JointLimitsStruct { min = -10f, max = 40f };
		StickmanPhysicsController body = player.physicsAnimationController.physicsController;
		body.MatchJointsInfo();
		Assert.Equal(-10f, body.physicsLimbs[4].hj.limits.min);
		Assert.Equal(40f, body.physicsLimbs[4].hj.limits.max);
	}
}
