/*
 * Loads running levels through their scene builders and plays them from the HUD. Load clears saved
 * data, registered game events, logged analytics, the IronSource agent, the static physics limb
 * list and the static hard-level config; it then boots, registers a builder for every parkour
 * level id and loads one level. The helpers act as the player would: Run presses the run start
 * button, TouchFinish sends a trigger entry from the player's capsule to the finish, Die deals a
 * huge bullet hit to the body limb, and Click presses a named button under a canvas, inactive ones
 * included. Results are read from the HUD, the result canvas, PlayerPrefs, money and the logged
 * analytics events.
 */
using System.Linq;
using System.Reflection;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// A running level (ParkourScene "Parkour_<id>") from start to result: run, finish or die, win or lose.
[Collection("Unity")]
public class ParkourTests
{
	static ParkourGC Load(int levelId)
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		GameEvents.UnregisterAllEvents();
		FirebaseAnalytics.LoggedEvents.Clear();
		IronSource.Agent.Reset();
		StickmanPhysicsAnimation.PhysicsLimbs.Clear();
		// The hard-level config is static, so without this reset one test's loss count would carry
		// into the next.
		ParkourGC.levelHardConfig = null;
		Program.Boot();
		for (int id = 1; id <= ParkourGC.parkourLevelsCount; id++)
		{
			// The copy gives each lambda its own id. A for loop's variable is one variable shared
			// by every iteration, so without the copy every builder would see parkourLevelsCount +
			// 1.
			int level = id;
			SceneManager.RegisterBuilder(GameControllerBase.LevelSceneName(GameType.parkour_Running, id), () => ParkourScene.Build(level));
		}
		SceneManager.LoadScene(GameControllerBase.LevelSceneName(GameType.parkour_Running, levelId));
		// Past the camera's intro, which blocks control for its first frames.
		Frames.Run(0.1f);
		return (ParkourGC)GameControllerBase.instance;
	}

	static InGameCanvasController Hud => CanvasManager.instance.inGameCanvasController;

	static GameResultCanvas Result => CanvasManager.instance.gameResultCanvas;

	static void Run()
	{
		Object.FindObjectOfType<RunStartButton>().OnPointerDown(new PointerEventData(EventSystem.current));
	}

	static void TouchFinish(ParkourGC game)
	{
		Object.FindObjectOfType<Finish>().gameObject.SendMessage("OnTriggerEnter", game.stickmanPlayer.GetComponentInChildren<CapsuleCollider>());
	}

	static void Die(ParkourGC game)
	{
		// A bullet hit of 1000000 on the body limb is used here to kill the player in one call.
		game.stickmanPlayer.GetComponentsInChildren<StickmanPhysicsLimb>().First(l => l.name == "body").GetBulletDamage(new BulletDamageArgs(1000000f));
	}

	static void Click(Component parent, string button)
	{
		// Passing true includes inactive buttons, and First throws if no button has the given
		// name.
		parent.GetComponentsInChildren<Button>(true).First(b => b.name == button).onClick.Invoke();
	}

	[Fact]
	public void TouchingTheFinishWinsTheFirstRewardUnlocksTheNextLevelAndAReplayPaysTheSubsequentOne()
	{
		ParkourGC game = Load(1);
		Assert.True(Hud.beforeStartGroup.activeSelf);
		Assert.Equal("3/3", Hud.lifesCountParkourText.text);
		// Touching the finish before the run starts must not win.
		TouchFinish(game);
		Assert.False(Result.parkourWinGroup.activeSelf);
		Run();
		Assert.True(Hud.afterStartGroup.activeSelf && !Hud.beforeStartGroup.activeSelf);
		TouchFinish(game);
		// A second touch after the win must not pay again, so the money stays at the first reward
		// of 100.
		TouchFinish(game);
		Assert.Equal(100, GameData.instance.money);
		Assert.Equal(1, PlayerPrefs.GetInt(DataString.LEVEL_WON_ + (int)GameType.parkour_Running));
		Assert.True(Result.parkourWinGroup.activeSelf);
		Assert.Equal("100", Result.parkourWinRewardText.text);
		Assert.Contains("level_1_win", FirebaseAnalytics.LoggedEventNames);
		Click(Result, "ButtonNext");
		Assert.Equal("Parkour_2", SceneManager.GetActiveScene().name);
		Assert.Equal(2, GameControllerBase.instance.levelID);
		SceneManager.LoadScene("Parkour_1");
		Frames.Run(0.1f);
		Run();
		TouchFinish((ParkourGC)GameControllerBase.instance);
		// Replaying a won level pays the subsequent reward, and the rise from 100 to 120 shows
		// that reward is 20.
		Assert.Equal(120, GameData.instance.money);
	}

	[Fact]
	public void DeathsTakeLivesAndRestartUntilNoneIsLeftThenTheLevelIsLost()
	{
		ParkourGC game = Load(1);
		Run();
		Die(game);
		Assert.Equal("2/3", Hud.lifesCountParkourText.text);
		// Waiting restartDelay plus 0.1 s lets the restart happen. The old controller is
		// destroyed, which Unity's overloaded equality reports as null, and the new controller
		// keeps the reduced life count.
		Frames.Run(ParkourGC.restartDelay + 0.1f);
		Assert.True(game == null);
		game = (ParkourGC)GameControllerBase.instance;
		Assert.Equal(2, game.playerLifesCount);
		Assert.Equal("2/3", Hud.lifesCountParkourText.text);
		Assert.False(game.stickmanPlayer.dead);
		Die(game);
		Frames.Run(ParkourGC.restartDelay + 0.1f);
		game = (ParkourGC)GameControllerBase.instance;
		// A death with no lives left shows the lose result instead of restarting, and on this loss
		// no too-hard popup appears.
		Die(game);
		Assert.True(Result.parkourLoseGroup.activeSelf);
		Assert.False(Result.parkourWinGroup.activeSelf);
		Assert.Contains("level_1_lose", FirebaseAnalytics.LoggedEventNames);
		Assert.Null(Object.FindObjectOfType<TooHardPopup>());
		Click(Result, "ButtonRestart");
		Frames.Step();
		// Restarting from the lose screen gives all three lives back.
		Assert.Equal(3, ((ParkourGC)GameControllerBase.instance).playerLifesCount);
		Click(Hud, "ButtonMainMenu");
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheThirdLossOffersTooHardPopupWhoseWatchedVideoSkipsTheLevel()
	{
		ParkourGC game = Load(1);
		// Level 1's config already records two resets, and with only one life left this death
		// becomes the loss that offers the popup.
		ParkourGC.levelHardConfig = new LevelHardConfig { levelId = 1, currentReset = 2 };
		game.playerLifesCount = 1;
		Die(game);
		TooHardPopup popup = Object.FindObjectOfType<TooHardPopup>();
		GameObject popupObject = popup.gameObject;
		Text loading = AdsManager.Instance.dialogRequest;
		// With no rewarded video available, the click pays nothing and the loading text stays
		// hidden.
		Click(popup, "ButtonWatchVideo");
		Frames.Run(0.5f);
		Assert.Equal(0, GameData.instance.money);
		Assert.False(loading.gameObject.activeSelf);
		IronSource.Agent.SetRewardedVideoAvailable(true);
		IronSource.Agent.SetNextRewardedOutcome(true);
		Click(popup, "ButtonWatchVideo");
		Frames.Run(0.5f);
		Assert.Equal(100, GameData.instance.money);
		Assert.True(Result.parkourWinGroup.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt(DataString.LEVEL_WON_ + (int)GameType.parkour_Running));
		// The popup object is destroyed once the skip succeeds.
		Assert.True(popupObject == null);
		Assert.False(loading.gameObject.activeSelf);
	}

	[Fact]
	public void PlacedStuntShowsItsIconAndATapPlaysIt()
	{
		Load(1);
		// The left stunt slot is set after the first load, and the level is reloaded so the HUD
		// picks it up.
		PlayerPrefs.SetString(DataString.POSE_LEFT, DataString.POSE_2);
		SceneManager.LoadScene("Parkour_1");
		Frames.Run(0.1f);
		Assert.Equal(DataString.POSE_2, Hud.inGameStuntButtons[0].stuntIconImage.sprite.name);
		Run();
		Click(Hud, "StuntLeft");
		// The played stunt is read from the animation controller's non-public field by reflection.
		FieldInfo played = typeof(StickmanAnimationController).GetField("lastPlayedStuntAnimation", BindingFlags.Instance | BindingFlags.NonPublic);
		Assert.Equal(DataString.POSE_2, played.GetValue(GameControllerBase.instance.stickmanPlayer.physicsAnimationController.animationController));
	}

	[Fact]
	public void ThirdLevelStartsWithAHoldAndReleaseJump()
	{
		ParkourGC game = Load(3);
		JumpStartButton jump = Hud.jumpStartButton;
		Assert.True(jump.gameObject.activeSelf && !Hud.runStartButton.gameObject.activeSelf);
		// Holding the button for 0.5 s and then releasing it makes a jump start, which the
		// player's motion start type then shows.
		jump.OnPointerDown(new PointerEventData(EventSystem.current));
		Frames.Run(0.5f);
		jump.OnPointerUp(new PointerEventData(EventSystem.current));
		Assert.True(Hud.afterStartGroup.activeSelf);
		Assert.Equal(StickmanMotionStartType.jump_from_position, game.stickmanPlayer.motionStartType);
	}

	[Fact]
	public void CameraFollowsTheRunningPlayerWithItsRunStartFollowAndTurnsToItsDeathFollow()
	{
		ParkourGC game = Load(1);
		CameraFollow follow = CameraFollow.instance;
		Run();
		// Moving the player 10 units along x gives the camera a distance to cover.
		game.stickmanPlayer.transform.position += new Vector3(10f, 0f, 0f);
		Frames.Run(2f);
		Assert.Equal(TempCameraFollowEvent.OnCameraRunStart, follow.currentRunningSettings.tFollowEvent);
		Frames.Run(1.5f);
		// After a further 1.5 s, the camera's x is expected to match the master body's x to two
		// decimals.
		Assert.Equal(Shared.getMasterBody.transform.position.x, follow.transform.position.x, 2);
		Die(game);
		// Death replaces the camera's running settings with the very same instance held by the
		// player's death settings.
		Assert.Same(game.stickmanPlayer.death.tFollowSettings, follow.currentRunningSettings);
	}

	[Fact]
	public void NextAfterTheTwentiethLevelOffersTheNextModeWhoseNoStartsTheDestroyMode()
	{
		ParkourGC game = Load(20);
		Assert.True(game.CurrentLevelIsLast());
		Assert.Equal("Level 20", Hud.gameInfoBar.levelInfoText.text);
		Run();
		TouchFinish(game);
		Click(Result, "ButtonNext");
		// Level 20 is the last running level, so Next keeps Parkour_20 loaded and offers the
		// next-mode popup instead.
		Assert.Equal("Parkour_20", SceneManager.GetActiveScene().name);
		// Load registers builders only for parkour levels, so Killer_1 gets its builder here,
		// before the popup's No button loads it.
		SceneManager.RegisterBuilder("Killer_1", () => KillerScene.Build(1));
		Click(Object.FindObjectOfType<NextModePopup>(), "ButtonNo");
		Assert.Equal("Killer_1", SceneManager.GetActiveScene().name);
	}
}
