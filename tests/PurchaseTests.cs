using System.Reflection;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Issue 17: purchases through the store stand-in (unpaid unless the test says otherwise), local prices, analytics.
[Collection("Unity")]
public class PurchaseTests
{
	static InAppManager Menu()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		FirebaseAnalytics.ResetAnalyticsData();
		UnityPurchasing.SetNextPurchaseSucceeds(false);
		Program.Boot();
		SceneManager.LoadScene("MainMenu");
		Frames.Step();
		return InAppManager.Instance;
	}

	[Fact]
	public void RefusedPurchaseCallsBackFalseLogsAndGivesNothing()
	{
		bool? paid = null;
		Menu().PurchaserInapp(InAppManager.KEY_removeads, r => paid = r);
		Assert.False(paid);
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
		Assert.Equal(1, PlayerPrefs.GetInt(DataString.REMOVE_ADS));
	}

	[Fact]
	public void LocalPriceShowsTheStorePrice()
	{
		Menu();
		UnityPurchasing.SetPrice(InAppManager.KEY_popular, "1,99 €");
		GameObject go = new GameObject("Price");
		go.SetActive(false);
		go.AddComponent<Text>();
		LocalPriceInapp price = go.AddComponent<LocalPriceInapp>();
		typeof(LocalPriceInapp).GetField("Type_productID", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(price, InAppManager.TYPE_INAPP.popular);
		go.SetActive(true);
		Assert.Equal("1,99 €", go.GetComponent<Text>().text);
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
