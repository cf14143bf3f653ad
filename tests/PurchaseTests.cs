/*
 * Each test starts from Menu, which resets frames, prefs, logged analytics and the ad agent, makes
 * the next purchase fail, boots, loads the main menu and returns the InAppManager singleton. A
 * test that wants a paid purchase calls SetNextPurchaseSucceeds(true) after Menu and before
 * buying, because Menu sets it back to false. Results are read from the purchase callback,
 * GameData, saved prefs, the logged event names and the ad agent's shown placements.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Purchases through the store stand-in (unpaid unless the test says otherwise), local prices, analytics.
[Collection("Unity")]
public class PurchaseTests
{
	static InAppManager Menu()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		FirebaseAnalytics.ResetAnalyticsData();
		UnityPurchasing.SetNextPurchaseSucceeds(false);
		IronSource.Agent.Reset();
		Program.Boot();
		SceneManager.LoadScene("MainMenu");
		Frames.Step();
		return InAppManager.Instance;
	}

	[Fact]
	public void RefusedPurchaseCallsBackFalseLogsAndGivesNothing()
	{
		// Nullable so the asserts can tell a false callback apart from no callback at all.
		bool? paid = null;
		Menu().PurchaserInapp(InAppManager.KEY_removeads, r => paid = r);
		Assert.False(paid);
		// The logged name carries the product key together with the refused result.
		Assert.Contains("iap_buy_stickman.destroy.removeads_false_missing", FirebaseAnalytics.LoggedEventNames);
		Assert.Equal(0, GameData.instance.removeAds);
	}

	[Fact]
	public void PurchaseMadeToSucceedCallsBackTrueAndRemovesAds()
	{
		bool? paid = null;
		InAppManager iap = Menu();
		UnityPurchasing.SetNextPurchaseSucceeds(true);
		iap.PurchaserInapp(InAppManager.KEY_removeads, r => paid = r);
		Assert.True(paid);
		Assert.Equal(1, GameData.instance.removeAds);
		// Removal must be saved in prefs as well, not only set in GameData.
		Assert.Equal(1, PlayerPrefs.GetInt(DataString.REMOVE_ADS));
	}

	[Fact]
	public void BuyButtonsShowTheStorePrices()
	{
		Menu();
		// Prices are set after the menu has loaded; the buttons must show each string exactly as
		// given, currency and comma included.
		UnityPurchasing.SetPrice(InAppManager.KEY_normalgold, "1,99 €");
		UnityPurchasing.SetPrice(InAppManager.KEY_removeads, "2,99 €");
		MenuCanvas menu = Object.FindObjectOfType<MenuCanvas>();
		DataTests.Click(menu.transform, "CoinGroup/ButtonMoreCoin");
		DataTests.Click(menu.mainGroup.transform, "ButtonRemoveAds");
		Assert.Equal("1,99 €", menu.shopManager.transform.Find("CoinGroup/Grid/BuyCoins/PriceText").GetComponent<Text>().text);
		Assert.Equal("2,99 €", menu.removeAdsPopup.transform.Find("BuyRemoveAds/PriceText").GetComponent<Text>().text);
	}

	[Fact]
	public void NoAdsPopupRemovesAdsOnlyWhenPaidAndInterstitialsStopAtOnce()
	{
		Menu();
		Transform popup = Object.FindObjectOfType<MenuCanvas>().removeAdsPopup.transform;
		DataTests.Click(popup, "BuyRemoveAds/Button");
		Assert.Equal(0, GameData.instance.removeAds);
		UnityPurchasing.SetNextPurchaseSucceeds(true);
		DataTests.Click(popup, "BuyRemoveAds/Button");
		Assert.Equal(1, GameData.instance.removeAds);
		IronSource.Agent.SetInterstitialReady(true);
		// Thirty-one seconds of frames with an interstitial ready must still show none, since ads
		// were removed.
		Frames.Run(31f);
		Assert.Empty(IronSource.Agent.ShownPlacements);
	}

	[Fact]
	public void StartingParkourLevelOneLogsLevelStart()
	{
		Menu();
		SceneManager.LoadScene(GameControllerBase.LevelSceneName(GameType.parkour_Running, 1));
		Frames.Step();
		Assert.Contains("level_1_start", FirebaseAnalytics.LoggedEventNames);
	}
}
