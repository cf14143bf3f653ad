/*
 * Drives the main menu from a fresh start, as a returning player with a given amount of progress
 * would see it. OpenMenu writes saved money and won-level counts into PlayerPrefs before booting,
 * registers the builders for parkour and killer level scenes, loads the menu and runs half a
 * second of frames. OpenLevels presses a mode button in the main group and returns the level
 * buttons of the chosen group. Click presses a single level button and steps one frame, so any
 * scene load it triggers has happened before the assertions run. The tests then check which
 * groups, fogs and icons are active, which scene is loaded, and whether the back key closes a
 * window or quits.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[Collection("Unity")]
public class MenuTests
{
	/// <summary>
	/// The values are written before Program.Boot, so the game reads this progress at start-up;
	/// each won-level key is the LEVEL_WON_ prefix plus the numeric GameType.
	/// </summary>
	static MenuCanvas OpenMenu(int runningWon = 0, int destroyWon = 0, int money = 0)
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt(DataString.MONEY, money);
		PlayerPrefs.SetInt(DataString.LEVEL_WON_ + (int)GameType.parkour_Running, runningWon);
		PlayerPrefs.SetInt(DataString.LEVEL_WON_ + (int)GameType.killer_Destroy, destroyWon);
		Program.Boot();
		MenuScene.RegisterLevelScenes(ParkourScene.Build, KillerScene.Build);
		SceneManager.LoadScene(MenuScene.Name);
		Frames.Run(0.5f);
		return MenuCanvas.instance;
	}

	static List<MenuLevelButton> OpenLevels(MenuCanvas menu, string modeButton, MenuLevelButtonsGroup group)
	{
		menu.mainGroup.transform.Find(modeButton).GetComponent<Button>().onClick.Invoke();
		Frames.Run(0.1f);
		// The buttons are read after 0.1 s of frames, once the mode button's click has opened the
		// level group.
		return MenuScene.LevelButtons(group);
	}

	static void Click(MenuLevelButton button)
	{
		button.GetComponent<Button>().onClick.Invoke();
		Frames.Step();
	}

	[Fact]
	public void MenuComesUpFromTheStart()
	{
		MenuCanvas menu = OpenMenu();
		Assert.Equal(MenuScene.Name, SceneManager.GetActiveScene().name);
		Assert.True(menu.mainGroup.activeInHierarchy);
		Assert.False(menu.levelGroup.activeSelf);
		Assert.IsType<MainMenuGC>(GameControllerBase.instance);
		Assert.Equal(GameType.none, GameControllerBase.instance.GetGameType());
		Assert.Contains("ButtonRunning", Program.DescribeScreen());
		// The back key on the menu, with no window to close, quits.
		Input.SetKeyDown(KeyCode.Escape, true);
		Frames.Step();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void RunningLevelsShowProgressAndLevelOneStarts()
	{
		MenuCanvas menu = OpenMenu();
		List<MenuLevelButton> buttons = OpenLevels(menu, "ButtonRunning", menu.runningButtonsGroup);
		Assert.False(menu.mainGroup.activeSelf);
		Assert.True(menu.fogRunning.activeSelf);
		Assert.False(menu.destroyButtonsGroup.gameObject.activeSelf);
		// Running mode has levels 1 to 20 and no progress has been saved, so only level 1 is
		// unlocked and every other button shows its locked face.
		Assert.Equal(Enumerable.Range(1, 20), buttons.Select(b => b.levelId));
		Assert.True(buttons[0].unlocked.gameObject.activeSelf);
		Assert.All(buttons.Skip(1), b => Assert.True(b.locked.gameObject.activeSelf && !b.unlocked.gameObject.activeSelf));
		Assert.False(buttons[0].iconGuns[0].activeSelf);
		Assert.True(buttons[8].iconGuns[0].activeSelf);

		// Clicking a locked level leaves the menu scene loaded.
		Click(buttons[1]);
		Assert.Equal(MenuScene.Name, SceneManager.GetActiveScene().name);

		Click(buttons[0]);
		Assert.Equal("Parkour_1", SceneManager.GetActiveScene().name);
		Assert.Equal(1, GameControllerBase.instance.levelID);
		Assert.Equal((int)GameType.parkour_Running, GameControllerBase.instance.levelType);
	}

	[Fact]
	public void WonLevelShowsCompletedAndUnlocksTheNext()
	{
		MenuCanvas menu = OpenMenu(runningWon: 1);
		List<MenuLevelButton> buttons = OpenLevels(menu, "ButtonRunning", menu.runningButtonsGroup);
		// With one running level won, level 1 shows as completed, level 2 is unlocked and shows
		// its number as text, and level 3 stays locked.
		Assert.True(buttons[0].completed.gameObject.activeSelf && !buttons[0].unlocked.gameObject.activeSelf);
		Assert.True(buttons[1].unlocked.gameObject.activeSelf && !buttons[1].locked.gameObject.activeSelf);
		Assert.True(buttons[2].locked.gameObject.activeSelf);
		Assert.Equal("2", buttons[1].unlocked.GetComponentInChildren<Text>().text);
		// Levels 1 to 3 side by side in one row; the last row's third place (level 21) is its fake.
		Assert.Single(buttons.Take(3).Select(b => b.transform.parent).Distinct());
		Assert.Single(menu.runningButtonsGroup.GetComponentsInChildren<Image>(), i => i.name.StartsWith("Fake"));
		Click(buttons[1]);
		Assert.Equal("Parkour_2", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void DestroyModeStartsItsNextLevelForTheKillerController()
	{
		// With four destroy levels won, the fifth level (index 4) is next, and the scroller is
		// expected to have jumped to data index 1.
		MenuCanvas menu = OpenMenu(destroyWon: 4);
		List<MenuLevelButton> buttons = OpenLevels(menu, "ButtonDestroy", menu.destroyButtonsGroup);
		Assert.Equal(30, buttons.Count);
		Assert.True(menu.fogDestroy.activeSelf && !menu.fogRunning.activeSelf);
		Assert.False(menu.runningButtonsGroup.gameObject.activeSelf);
		Assert.False(buttons[8].iconGuns[0].activeSelf);
		Assert.Equal(1, menu.destroyButtonsGroup.scroller.JumpedToDataIndex);

		Click(buttons[4]);
		Assert.Equal("Killer_5", SceneManager.GetActiveScene().name);
		// Killer_5 is stored as current level index 4.
		Assert.Equal(4, CommonData.currentLevelIndex);
	}

	[Fact]
	public void PopupScalesInAndOut()
	{
		MenuCanvas menu = OpenMenu();
		// The popup needs 0.3 s of frames to finish scaling to one, and on closing to deactivate.
		menu.ActivateRemoveAdsPopup(true);
		Frames.Run(0.3f);
		Assert.True(menu.removeAdsPopup.activeSelf);
		Assert.Equal(Vector3.one, menu.removeAdsPopup.transform.localScale);
		menu.ActivateRemoveAdsPopup(false);
		Frames.Run(0.3f);
		Assert.False(menu.removeAdsPopup.activeSelf);
	}

	[Fact]
	public void BackClosesTheOpenSettingsThenQuits()
	{
		MenuCanvas menu = OpenMenu();
		// A slow motion speed of 1 is expected to show as a fill of 0.25 once the settings open.
		GameData.instance.slowMotionSpeed = 1;
		DataTests.Click(menu.mainGroup.transform, "ButtonSetting");
		Assert.Equal(0.25f, menu.settingGroup.transform.Find("SlowMotionFill").GetComponent<Image>().fillAmount);
		// The first back press closes the open settings without quitting; only the second press,
		// with nothing left open, requests quit.
		Input.SetKeyDown(KeyCode.Escape, true);
		Frames.Run(0.3f);
		Assert.False(menu.settingGroup.gameObject.activeSelf);
		Assert.False(Application.quitRequested);
		Input.SetKeyDown(KeyCode.Escape, true);
		Frames.Step();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void CoinCounterShowsTheSavedMoneyAndFollowsAClaim()
	{
		// 1300 coins are shown as "1,300"; claiming the free coins in the shop adds 100, and
		// within 3 s of frames the counter reads "1,400".
		MenuCanvas menu = OpenMenu(money: 1300);
		Text coins = menu.coinGroup.GetComponentInChildren<Text>();
		Assert.Equal("1,300", coins.text);
		DataTests.Click(menu.coinGroup.transform, "ButtonMoreCoin");
		DataTests.Click(menu.shopManager.transform, "CoinGroup/Grid/FreeCoins/Button");
		Frames.Run(3f);
		Assert.Equal("1,400", coins.text);
	}
}
