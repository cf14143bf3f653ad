/*
 * Boots into the main menu and drives the settings screen through its buttons, checking GameData,
 * the button sprites and SoundManager's sources, and that the sound choice survives a reload of
 * PlayerPrefs. xUnit makes a new instance for each test, so the constructor gives every test a
 * reset clock and empty prefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Saved data, the settings screen, sound and music.
[Collection("Unity")]
public class DataTests
{
	public DataTests()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Also used from AdsTests; the scene's objects are read only after one stepped frame.
	/// </summary>
	internal static void OpenMenu()
	{
		Program.Boot();
		SceneManager.LoadScene("MainMenu");
		Frames.Step();
	}

	private static SettingManager OpenSettings()
	{
		DataTests.OpenMenu();
		MenuCanvas menu = Object.FindObjectOfType<MenuCanvas>();
		DataTests.Click(menu.transform, "MainGroup/ButtonSetting");
		return menu.settingGroup;
	}

	/// <summary>
	/// Transform.Find gives null for a wrong path, so a bad path fails the test with a
	/// NullReferenceException.
	/// </summary>
	internal static void Click(Transform root, string path)
	{
		root.Find(path).GetComponent<Button>().onClick.Invoke();
	}

	[Fact]
	public void SoundButtonTurnsSoundOffAndItStaysOffAfterLoading()
	{
		SettingManager settings = DataTests.OpenSettings();
		Image sound = settings.transform.Find("ButtonSound").GetComponent<Image>();
		Assert.Equal("sound_on", sound.sprite.name);

		DataTests.Click(settings.transform, "ButtonSound");

		Assert.Equal(0, GameData.instance.sound);
		Assert.Equal("sound_off", sound.sprite.name);
		Assert.All(SoundManager.Instance._SoundSource, source => Assert.True(source.mute));
		// Unlike DeleteAll, Reload re-reads the saved prefs, so the new menu sees sound 0 and the
		// music left at 1.
		Frames.Reset();
		PlayerPrefs.Reload();
		DataTests.OpenMenu();
		Assert.Equal(0, GameData.instance.sound);
		Assert.Equal(1, GameData.instance.music);
	}

	[Fact]
	public void PlaySoundPlaysNothingWhileSoundIsOff()
	{
		DataTests.OpenMenu();
		GameData.instance.sound = 0;
		SoundManager.Instance.PlaySound(SoundManager.CLICK);
		Assert.DoesNotContain(SoundManager.Instance._SoundSource, source => source.isPlaying);

		GameData.instance.sound = 1;
		SoundManager.Instance.PlaySound(SoundManager.CLICK);
		Assert.Contains(SoundManager.Instance._SoundSource, source => source.isPlaying && source.clip.name == "click");
	}

	[Fact]
	public void SlowMotionStaysWithinZeroToThree()
	{
		SettingManager settings = DataTests.OpenSettings();
		Image fill = settings.transform.Find("SlowMotionFill").GetComponent<Image>();
		for (int i = 0; i < 5; i++)
		{
			DataTests.Click(settings.transform, "ButtonSlowMotionUp");
		}
		// Five presses stop at 3, where the fill reads 0.75; five presses down stop at 0.
		Assert.Equal(3, GameData.instance.slowMotionSpeed);
		Assert.Equal(0.75f, fill.fillAmount);
		for (int i = 0; i < 5; i++)
		{
			DataTests.Click(settings.transform, "ButtonSlowMotionDown");
		}
		Assert.Equal(0, GameData.instance.slowMotionSpeed);
	}

	[Fact]
	public void RateAndFollowUsOpenTheirPages()
	{
		SettingManager settings = DataTests.OpenSettings();
		DataTests.Click(settings.transform, "ButtonRate");
		// The rate link is the store page built from Application.identifier.
		Assert.Equal("https://play.google.com/store/apps/details?id=" + Application.identifier, Application.lastOpenedURL);
		DataTests.Click(settings.transform, "ButtonFollowUs");
		Assert.Equal(ConfigGame.FollowUs_full, Application.lastOpenedURL);
	}
}
