/*
 * Tests the menu's coin shop and the abilities screen of a running level. xUnit makes a new
 * instance for each test, so the constructor clears frames and saved prefs before every one.
 * OpenCoinShop opens the menu and clicks the more-coins button. OpenAbilities boots, loads
 * Parkour_1 and clicks the abilities button before the run starts. Money is checked both in
 * GameData and in each canvas's money text.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The coin shop (free, video, buy) and the abilities screen (a level's, with the balance).
[Collection("Unity")]
public class ShopTests
{
	public ShopTests()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
	}

	private static Transform OpenCoinShop()
	{
		DataTests.OpenMenu();
		MenuCanvas menu = Object.FindObjectOfType<MenuCanvas>();
		DataTests.Click(menu.transform, "CoinGroup/ButtonMoreCoin");
		return menu.shopManager.transform;
	}

	[Fact]
	public void FreeClaimAddsItsCoinsOnceThenCountsDownTheMinutes()
	{
		Transform shop = ShopTests.OpenCoinShop();
		// Money is set after the shop opens, so the free claim of 100 must give 600.
		GameData.instance.money = 500;
		Transform free = shop.Find("CoinGroup/Grid/FreeCoins");
		GameObject button = free.Find("Button").gameObject;
		Text cooldown = free.Find("Cooldown/CooldownText").GetComponent<Text>();
		DataTests.Click(free, "Button");
		// Three seconds let the gain effect finish before the texts are read.
		Frames.Run(3f);

		// The balance shows the new amount once the effect's text has counted the gain, shrinking away.
		Text money = shop.GetComponent<ShopManager>().moneyText;
		Assert.Equal(600, GameData.instance.money);
		Assert.Equal("600", money.text);
		Text gain = money.GetComponentsInChildren<Text>()[1];
		Assert.Equal(("+$100", 0), (gain.text, gain.fontSize));
		Assert.False(button.activeSelf);
		// Opening the coin tab again still shows the countdown of what is left.
		shop.Find("CoinGroup").gameObject.SetActive(false);
		shop.Find("CoinGroup").gameObject.SetActive(true);
		Assert.False(button.activeSelf);
		// Time advances in half-second frames. Between the two readings 240 seconds pass, so the
		// minutes drop by four while the seconds stay the same.
		Frames.Run(2f, 0.5f);
		Assert.Equal("04:58", cooldown.text);
		Frames.Run(240f, 0.5f);
		Assert.Equal("00:58", cooldown.text);
		Assert.False(button.activeSelf);
		// One more minute runs past the cooldown, so the button returns; the countdown itself adds
		// no coins.
		Frames.Run(60f, 0.5f);
		Assert.True(button.activeSelf);
		Assert.Equal(600, GameData.instance.money);
	}

	[Fact]
	public void CoinsComeOnlyFromAPurchaseThatSucceeds()
	{
		Transform shop = ShopTests.OpenCoinShop();
		// Without a successful purchase neither the buy button nor the video button adds money,
		// even after two seconds.
		DataTests.Click(shop, "CoinGroup/Grid/BuyCoins/Button");
		DataTests.Click(shop, "CoinGroup/Grid/VideoCoins/Button");
		Frames.Run(2f);
		Assert.Equal(0, GameData.instance.money);

		UnityPurchasing.SetNextPurchaseSucceeds(true);
		DataTests.Click(shop, "CoinGroup/Grid/BuyCoins/Button");
		Frames.Step();
		// One successful buy must add 1000 coins.
		Assert.Equal(1000, GameData.instance.money);
	}

	// A running level before the run, with its abilities screen opened by its button.
	private static Transform OpenAbilities()
	{
		Program.Boot();
		SceneManager.LoadScene("Parkour_1");
		Frames.Step();
		DataTests.Click(CanvasManager.instance.inGameCanvasController.beforeStartGroup.transform, "ButtonAbilities");
		return CanvasManager.instance.abilitiesCanvas.transform;
	}

	[Fact]
	public void LevelAbilitiesShowTheBalanceBuyBelowTheTopWithEnoughMoneyAndSurviveLoading()
	{
		// Prefs are set before loading, so the screen starts at 850 with power already at its top
		// level.
		PlayerPrefs.SetInt(DataString.MONEY, 850);
		PlayerPrefs.SetString(DataString.ABILITY_ + "power", "2,2,2,2,2");
		Transform abilities = ShopTests.OpenAbilities();
		Text money = abilities.GetComponent<AbilitiesCanvas>().moneyText;
		Assert.Equal("850", money.text);
		// At the top, + takes nothing.
		DataTests.Click(abilities, "Ability_power/ButtonPlus");
		Assert.Equal("850", money.text);

		AbilityIndicator indicator = abilities.Find("Ability_speed").GetComponent<AbilityIndicator>();
		// Speed's next level costs 100 and the one after costs 200: one buy takes 850 to 750.
		Assert.Equal("100", indicator.priceText.text);
		DataTests.Click(abilities, "Ability_speed/ButtonPlus");
		Assert.Equal("750", money.text);
		Assert.Equal(indicator.usedColor, indicator.indicators[0].color);
		Assert.Equal(indicator.unlockedColor, indicator.indicators[1].color);
		Assert.Equal("200", indicator.priceText.text);
		// With 150, below the 200 price, plus changes neither the money nor the second indicator.
		GameData.instance.money = 150;
		DataTests.Click(abilities, "Ability_speed/ButtonPlus");
		Assert.Equal("150", money.text);
		Assert.Equal(indicator.unlockedColor, indicator.indicators[1].color);

		// Resetting frames, reloading prefs and reopening checks what was saved: the bought speed
		// level must still show as used.
		Frames.Reset();
		PlayerPrefs.Reload();
		abilities = ShopTests.OpenAbilities();
		indicator = abilities.Find("Ability_speed").GetComponent<AbilityIndicator>();
		Assert.Equal(indicator.usedColor, indicator.indicators[0].color);
		Assert.Equal(5, abilities.GetComponent<AbilitiesCanvas>().GetUsed(new[] { 0, 1, 2 }));
		// Minus refunds the 100 paid for speed: 150 + 100 = 250, and that indicator goes back to
		// unlocked.
		DataTests.Click(abilities, "Ability_speed/ButtonMinus");
		Assert.Equal("250", abilities.GetComponent<AbilitiesCanvas>().moneyText.text);
		Assert.Equal(indicator.unlockedColor, indicator.indicators[0].color);
	}
}
