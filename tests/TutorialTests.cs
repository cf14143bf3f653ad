/*
 * Tests the tutorial controller, a single instance that outlives scene loads. OpenMenu resets
 * frames and prefs, boots, loads the menu scene and returns TutorialController.instance. Hints are
 * children of TutorialCanvas found by name, and ActionEvent(level, event, on) turns them on or
 * off. The tests check which hints slow time to 0.01 and restore it to 1, that level buttons
 * carrying TutorialButton start a wiggle that stops when the hint turns off, and that one
 * controller survives reloads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Unity")]
public class TutorialTests
{
	static TutorialController OpenMenu()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		Program.Boot();
		SceneManager.LoadScene(MenuScene.Name);
		Frames.Step();
		return TutorialController.instance;
	}

	static GameObject Hint(TutorialController tutorial, string name)
	{
		return tutorial.transform.Find("TutorialCanvas/" + name).gameObject;
	}

	[Fact]
	public void PoseAndHandHintsSlowTimeUntilTheLastIsOff()
	{
		TutorialController tutorial = OpenMenu();
		int changes = 0;
		// Counts onTimeScale notifications; four are expected over the steps below.
		GameManager.instance.onTimeScale.Add(() => changes++);
		tutorial.ActionEvent(9, TutorialController.TutorialEvent.Pose, true);
		Assert.True(Hint(tutorial, "ButtonPose2").activeSelf);
		Assert.Equal(0.01f, Time.timeScale);
		Assert.Equal(1, changes);

		tutorial.ActionEvent(9, TutorialController.TutorialEvent.HandOff, true);
		// Turning the pose hint off while the hand hint is on keeps time slowed; only turning off
		// the last hint restores 1.
		tutorial.ActionEvent(9, TutorialController.TutorialEvent.Pose, false);
		Assert.True(Hint(tutorial, "ButtonHand").activeSelf);
		Assert.Equal(0.01f, Time.timeScale);
		tutorial.ActionEvent(9, TutorialController.TutorialEvent.HandOff, false);
		Assert.False(Hint(tutorial, "ButtonHand").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(4, changes);
	}

	// A press on a level's rotation or stunt button starts the level 3 wiggle of its hint; turning the hint off stops it.
	[Fact]
	public void TutorialButtonsStartTheirLevel3HintsWhichStopWhenTurnedOff()
	{
		TutorialController tutorial = OpenMenu();
		SceneManager.LoadScene("Parkour_1");
		Frames.Step();
		// Searches from the controller's parent with inactive children included, so hidden buttons
		// are found too.
		TutorialButton[] buttons = GameControllerBase.instance.transform.parent.GetComponentsInChildren<TutorialButton>(true);
		foreach (var (button, hint, tutorialEvent) in new[] { ("LeftRotationButton", "DirectionButton", TutorialController.TutorialEvent.Direction), ("StuntLeft", "ButtonPose", TutorialController.TutorialEvent.Pose) })
		{
			Transform wiggled = Hint(tutorial, hint).transform;
			buttons.First(b => b.name == button).OnPointerDown(new PointerEventData(EventSystem.current));
			Frames.Run(0.1f);
			// A nonzero z rotation after 0.1 seconds shows the wiggle has started.
			Assert.NotEqual(0f, wiggled.rotation.eulerAngles.z);
			tutorial.ActionEvent(3, tutorialEvent, false);
			// The rotation captured right after turning the hint off must not change over the next
			// 0.3 seconds.
			Quaternion stopped = wiggled.rotation;
			Frames.Run(0.3f);
			Assert.Equal(stopped, wiggled.rotation);
		}
	}

	[Fact]
	public void EveryLevelHintRunsAndTheLevelHoldsTheDirectionAndPoseTutorialButtons()
	{
		TutorialController tutorial = OpenMenu();
		foreach (int level in new[] { 1, 2, 3, 9 })
		{
			foreach (TutorialController.TutorialEvent hint in System.Enum.GetValues(typeof(TutorialController.TutorialEvent)))
			{
				// Every event for levels 1, 2, 3 and 9 is turned on, run for 0.1 seconds and
				// turned off; the test passes only if none of this throws.
				tutorial.ActionEvent(level, hint, true);
				Frames.Run(0.1f);
				tutorial.ActionEvent(level, hint, false);
			}
		}
		SceneManager.LoadScene("Parkour_1");
		Frames.Step();
		TutorialButton[] buttons = GameControllerBase.instance.transform.parent.GetComponentsInChildren<TutorialButton>(true);
		// Equal compares sequences, so the names must also come back in this hierarchy order.
		Assert.Equal(new[] { "LeftRotationButton", "RightRotationButton", "StuntLeft", "StuntRight" }, buttons.Select(b => b.name));
	}

	[Fact]
	public void TutorialStaysOneOverSceneLoads()
	{
		TutorialController tutorial = OpenMenu();
		SceneManager.LoadScene(MenuScene.Name);
		Frames.Step();
		// Reloading the menu must keep the same instance and create no second copy.
		Assert.Same(tutorial, TutorialController.instance);
		Assert.Single(Object.FindObjectsOfType<TutorialController>());
		tutorial.ActionEvent(2, TutorialController.TutorialEvent.SliderRun, true);
		Assert.True(Hint(tutorial, "SliderRun").activeSelf);
		// SliderRun on level 2 shows its hint without slowing time.
		Assert.Equal(1f, Time.timeScale);
	}
}
