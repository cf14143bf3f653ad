using System;
using System.Collections.Generic;
using AppodealAds.Unity.Api;
using ElbeRix.Common;
using ElbeRix.Data;
using ElbeRix.Monetization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Issue 16: rewarded videos and pacing of the game's ads manager; the ElbeRix ad manager, its displayers and consent.
[Collection("Unity")]
public class AdsTests
{
	static void Clean()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		Appodeal.Reset();
		IronSource.Agent.Reset();
	}

	static AdsManager Menu()
	{
		Program.Boot();
		SceneManager.LoadScene("MainMenu");
		Frames.Step();
		return AdsManager.Instance;
	}

	[Fact]
	public void ReadyRewardedVideoEndsInWatchSucc()
	{
		var reports = new List<AdsManager.TYPEADS>();
		Clean();
		AdsManager ads = Menu();
		IronSource.Agent.SetRewardedVideoAvailable(true);
		IronSource.Agent.SetNextRewardedOutcome(true);
		ads.showVideoReward(reports.Add);
		Frames.Run(0.5f);
		Assert.Equal(new[] { AdsManager.TYPEADS.WAIT_LOADING, AdsManager.TYPEADS.WATCH_SUCC }, reports);
	}

	[Fact]
	public void NoReadyVideoShowsNoVideo()
	{
		Clean();
		AdsManager ads = Menu();
		ads.showVideoReward(r => Assert.Fail("no report"));
		Assert.True(ads._mesengerDialog.gameObject.activeSelf);
		Assert.Equal("No Video", ads._mesengerDialog.messageText.text);
	}

	[Theory, InlineData(0, 1), InlineData(1, 0)]
	public void TimePacingShowsAnInterstitialInItsTurnUnlessAdsWereRemoved(int removeAds, int shown)
	{
		Clean();
		PlayerPrefs.SetInt(DataString.REMOVE_ADS, removeAds);
		Menu();
		IronSource.Agent.SetInterstitialReady(true);
		Frames.Run(1f);
		Assert.Equal(shown, IronSource.Agent.ShownPlacements.Count);
	}

	static AppodealAdProvider Provider()
	{
		Clean();
		AppodealAdProvider provider = new GameObject("Provider").AddComponent<AppodealAdProvider>();
		provider.Initialize(new AdProviderInitParams(), new AdManagerConfiguration { appodealKey = "key" });
		return provider;
	}

	[Fact]
	public void TimeBasedRefusesBeforeItsRateAndAllowsAfter()
	{
		AppodealAdProvider provider = Provider();
		var displayer = new TimeBasedAdDisplayer { interstitialShowRate = 30f };
		displayer.Initialize();
		Func<bool> show = () => { Appodeal.SetLoaded(Appodeal.INTERSTITIAL, true); return displayer.ShowInterstitial(provider, new InterstitialParams()); };
		Assert.True(show());
		Frames.Run(20f);
		Assert.False(show());
		Frames.Run(11f);
		Assert.True(show());
	}

	[Fact]
	public void RequestBasedShowsOnTheMaxThresholdRequest()
	{
		AppodealAdProvider provider = Provider();
		var displayer = new RequestBasedAdDisplayer { maxThreshold = 3 };
		displayer.Initialize();
		Appodeal.SetLoaded(Appodeal.INTERSTITIAL, true);
		Assert.False(displayer.ShowInterstitial(provider, new InterstitialParams()));
		Assert.False(displayer.ShowInterstitial(provider, new InterstitialParams()));
		Assert.True(displayer.ShowInterstitial(provider, new InterstitialParams()));
	}

	static AdManagers ElbeRixAds(LocalServer server)
	{
		Clean();
		FUtils.SERVER_URL = server.url;
		IPManager.IP_API_SERVER = server.url + "json";
		ElbeRixInstance elbeRix = MenuServices.BuildElbeRix();
		LocalServer.StepUntil(() => elbeRix.adManager.adManagerState != AdManagerState.none);
		return elbeRix.adManager;
	}

	[Fact]
	public void GdprCountryOpensConsentAndYesInitializesWithConsent()
	{
		using var server = new LocalServer();
		server.pages["/ValdatixAdManager/AdManagerController.json"] = "{\"units\":[{\"bundleID\":\"com.stickman.game\",\"unitIsEnabled\":true,\"localServerConfigurationPath\":\"ads.json\"}]}";
		server.pages["/ads.json"] = "{\"appodealKey\":\"k\",\"adDisplayerConfiguration\":{\"behaviour\":1,\"parameters\":[\"maxThreshold:2\"]},\"checkGDPR\":true,\"GDPRCountries\":[\"DE\"]}";
		server.pages["/json"] = "{\"countryCode\":\"DE\"}";
		AdManagers ads = ElbeRixAds(server);
		Assert.Equal(AdManagerState.blockedByGDPR, ads.adManagerState);
		ConsentDialogCanvas canvas = ads.consentDialog.canvas;
		Assert.True(canvas.blockConsentGroup.activeInHierarchy);
		Assert.False(Appodeal.isInitialized(Appodeal.INTERSTITIAL));
		canvas.HandleBlockConsentYesClick();
		Assert.True(canvas.blockYesGroup.activeInHierarchy);
		Assert.Equal((AdManagerState.active, true, "k"), (ads.adManagerState, Appodeal.HasConsent, Appodeal.AppKey));
		Assert.Equal(1, PlayerPrefs.GetInt(AdManagers.CONSENT_VALUE_PATH));
		Assert.Equal(2, ((RequestBasedAdDisplayer)ads.adDisplayer).maxThreshold);
	}

	[Fact]
	public void WithoutServerConfigurationTheShippedDefaultIsUsed()
	{
		using var server = new LocalServer();
		AdManagers ads = ElbeRixAds(server);
		Assert.Equal(AdManagerState.active, ads.adManagerState);
		Assert.Equal(30f, ((TimeBasedAdDisplayer)ads.adDisplayer).interstitialShowRate);
	}
}
