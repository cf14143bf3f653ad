using System.Linq;
using UnityEngine;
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
		GameManager.instance.onTimeScale.Add(() => changes++);
		GameObject pose = Hint(tutorial, "ButtonPose");
		pose.SetActive(true);
		tutorial.ActionEvent(3, TutorialController.TutorialEvent.Pose, true);
		Assert.Equal(0.01f, Time.timeScale);
		Assert.Equal(1, changes);

		pose.SetActive(false);
		tutorial.ActionEvent(9, TutorialController.TutorialEvent.HandOff, true);
		Assert.True(Hint(tutorial, "ButtonHand").activeSelf);
		Assert.Equal(0.01f, Time.timeScale);
		tutorial.ActionEvent(9, TutorialController.TutorialEvent.HandOff, false);
		Assert.False(Hint(tutorial, "ButtonHand").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(3, changes);
	}

	[Fact]
	public void EveryLevelHintRunsAndTheLevelHoldsTheDirectionAndPoseTutorialButtons()
	{
		TutorialController tutorial = OpenMenu();
		foreach (int level in new[] { 1, 2, 3, 9 })
		{
			foreach (TutorialController.TutorialEvent hint in System.Enum.GetValues(typeof(TutorialController.TutorialEvent)))
			{
				tutorial.ActionEvent(level, hint, true);
				Frames.Run(0.1f);
				tutorial.ActionEvent(level, hint, false);
			}
		}
		SceneManager.LoadScene("Parkour_1");
		Frames.Step();
		TutorialButton[] buttons = GameControllerBase.instance.transform.parent.GetComponentsInChildren<TutorialButton>(true);
		Assert.Equal(new[] { "LeftRotationButton", "RightRotationButton", "StuntLeft", "StuntRight" }, buttons.Select(b => b.name));
	}

	[Fact]
	public void TutorialStaysOneOverSceneLoads()
	{
		TutorialController tutorial = OpenMenu();
		SceneManager.LoadScene(MenuScene.Name);
		Frames.Step();
		Assert.Same(tutorial, TutorialController.instance);
		Assert.Single(Object.FindObjectsOfType<TutorialController>());
		tutorial.ActionEvent(2, TutorialController.TutorialEvent.SliderRun, true);
		Assert.True(Hint(tutorial, "SliderRun").activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}
}
