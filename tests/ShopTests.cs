using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// Issue 7: the coin shop (free, video, buy) and the abilities screen.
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
		GameData.instance.money = 500;
		Transform free = shop.Find("CoinGroup/Grid/FreeCoins");
		GameObject button = free.Find("Button").gameObject;
		Text cooldown = free.Find("Cooldown/CooldownText").GetComponent<Text>();
		DataTests.Click(free, "Button");
		Frames.Run(3f);

		// The balance counts up from the old balance to the new one.
		Text money = shop.GetComponent<ShopManager>().moneyText;
		Assert.Equal(600, GameData.instance.money);
		Assert.Equal("600", money.text);
		Assert.Equal("+$600", money.GetComponentsInChildren<Text>()[1].text);
		Assert.False(button.activeSelf);
		// Opening the coin tab again still shows the countdown of what is left.
		shop.Find("CoinGroup").gameObject.SetActive(false);
		shop.Find("CoinGroup").gameObject.SetActive(true);
		Assert.False(button.activeSelf);
		Frames.Run(2f, 0.5f);
		Assert.Equal("04:58", cooldown.text);
		Frames.Run(240f, 0.5f);
		Assert.Equal("00:58", cooldown.text);
		Assert.False(button.activeSelf);
		Frames.Run(60f, 0.5f);
		Assert.True(button.activeSelf);
		Assert.Equal(600, GameData.instance.money);
	}

	[Fact]
	public void CoinsComeOnlyFromAPurchaseThatSucceeds()
	{
		Transform shop = ShopTests.OpenCoinShop();
		DataTests.Click(shop, "CoinGroup/Grid/BuyCoins/Button");
		DataTests.Click(shop, "CoinGroup/Grid/VideoCoins/Button");
		Frames.Run(2f);
		Assert.Equal(0, GameData.instance.money);

		UnityPurchasing.SetNextPurchaseSucceeds(true);
		DataTests.Click(shop, "CoinGroup/Grid/BuyCoins/Button");
		Frames.Step();
		Assert.Equal(1000, GameData.instance.money);
	}

	[Fact]
	public void AbilityLevelIsBoughtOnlyWithEnoughMoneyAndSurvivesLoading()
	{
		DataTests.OpenMenu();
		GameData.instance.money = 150;
		AbilitiesCanvas abilities = Object.FindObjectOfType<AbilitiesCanvas>(true);
		abilities.gameObject.SetActive(true);
		Transform row = abilities.transform.Find("Ability_speed");
		AbilityIndicator indicator = row.GetComponent<AbilityIndicator>();
		Assert.Equal("100", indicator.priceText.text);

		DataTests.Click(row, "ButtonPlus");
		Assert.Equal(50, GameData.instance.money);
		Assert.Equal(indicator.usedColor, indicator.indicators[0].color);
		Assert.Equal(indicator.unlockedColor, indicator.indicators[1].color);
		Assert.Equal("200", indicator.priceText.text);
		DataTests.Click(row, "ButtonPlus");
		Assert.Equal(50, GameData.instance.money);
		Assert.Equal(indicator.unlockedColor, indicator.indicators[1].color);

		Frames.Reset();
		PlayerPrefs.Reload();
		DataTests.OpenMenu();
		abilities = Object.FindObjectOfType<AbilitiesCanvas>(true);
		abilities.gameObject.SetActive(true);
		indicator = abilities.transform.Find("Ability_speed").GetComponent<AbilityIndicator>();
		Assert.Equal(indicator.usedColor, indicator.indicators[0].color);
		Assert.Equal(1, abilities.GetUsed(new[] { 0, 1, 2 }));
		DataTests.Click(abilities.transform, "Ability_speed/ButtonMinus");
		Assert.Equal(150, GameData.instance.money);
		Assert.Equal(indicator.unlockedColor, indicator.indicators[0].color);
	}
}
