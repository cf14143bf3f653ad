/*
 * Drives the game's AdsManager and the ElbeRix ad-manager stack through Appodeal, IronSource and
 * AppOpenAd, whose ready flags, outcomes and counters the tests set and read, and asserts the
 * reports, shown placements and states that result. Every test starts from Clean, so no counter,
 * flag or saved pref from an earlier test carries over. Menu boots into the main menu to reach
 * AdsManager.Instance. ElbeRixAds points the server URLs at a LocalServer before building and
 * steps frames until the manager leaves the none state.
 */
using System;
using System.Collections.Generic;
using AppodealAds.Unity.Api;
using ElbeRix.Common;
using ElbeRix.Data;
using ElbeRix.Monetization;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Rewarded videos and pacing of the game's ads manager; the ElbeRix ad manager, its displayers and consent.
[Collection("Unity")]
public class AdsTests
{
	/// <summary>
	/// Rewinds the frame clock, wipes saved prefs and resets all three ad SDKs; each test calls it
	/// before building anything.
	/// </summary>
	static void Clean()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		Appodeal.Reset();
		IronSource.Agent.Reset();
		AppOpenAd.Reset();
	}

	/// <summary>
	/// Boot has to come before the scene load, and the instance is read only after one stepped
	/// frame.
	/// </summary>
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
		// The callback gets WAIT_LOADING first; WATCH_SUCC has to arrive within the half second of
		// frames run afterwards.
		ads.showVideoReward(reports.Add);
		Frames.Run(0.5f);
		Assert.Equal(new[] { AdsManager.TYPEADS.WAIT_LOADING, AdsManager.TYPEADS.WATCH_SUCC }, reports);
		// The next video reports once too: closing the first did not add its handlers again.
		reports.Clear();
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
		// Nothing was made available after Clean, so the callback must never fire; the messenger
		// dialog opens with its No Video text instead.
		ads.showVideoReward(r => Assert.Fail("no report"));
		Assert.True(ads._mesengerDialog.gameObject.activeSelf);
		Assert.Equal("No Video", ads._mesengerDialog.messageText.text);
	}

	[Theory, InlineData(0, 1), InlineData(1, 0)]
	public void TimePacingShowsAnInterstitialEach30SecondsOrOnceReadyUnlessAdsWereRemoved(int removeAds, int shown)
	{
		Clean();
		PlayerPrefs.SetInt(DataString.REMOVE_ADS, removeAds);
		Menu();
		IronSource.Agent.SetInterstitialReady(true);
		// Three seconds is well before the first 30 s turn, so nothing may show even though fill
		// is ready.
		Frames.Run(3f);
		Assert.Empty(IronSource.Agent.ShownPlacements);
		// This reaches 31 s, past the first turn: the InlineData pairs (0, 1) and (1, 0) expect
		// one show with ads on and none when REMOVE_ADS is 1.
		Frames.Run(28f);
		Assert.Equal(shown, IronSource.Agent.ShownPlacements.Count);
		// The turn at 60 s finds no fill: the interstitial is shown once one is ready.
		Frames.Run(30f);
		// Readiness is set again because the first show used the earlier fill.
		IronSource.Agent.SetInterstitialReady(true);
		Frames.Run(4f);
		Assert.Equal(2 * shown, IronSource.Agent.ShownPlacements.Count);
	}

	// No-fill turns leave one reload waiting, and a paid remove-ads stops it.
	[Fact]
	public void NoFillTurnsLeaveOneWaitingInterstitialThatRemoveAdsStops()
	{
		Clean();
		Menu();
		// Four turns (30 to 120 s) find no fill; then fill stays ready for 3 s.
		Frames.Run(121f);
		// 150 frames make the 3 s named above, so a frame is 0.02 s here; readiness is set anew
		// every frame, and four missed turns still give a single show, not one per turn.
		for (int i = 0; i < 150; i++) { IronSource.Agent.SetInterstitialReady(true); Frames.Step(); }
		Assert.Single(IronSource.Agent.ShownPlacements);
		// The turn at 150 s finds no fill and leaves a reload waiting; remove-ads is paid.
		IronSource.Agent.SetInterstitialReady(false);
		// About 124 s plus 28 passes the 150 s turn while fill is off.
		Frames.Run(28f);
		// The purchase is set to succeed before the popup's buy button is clicked, so removeAds
		// becomes 1.
		UnityEngine.Purchasing.UnityPurchasing.SetNextPurchaseSucceeds(true);
		DataTests.Click(UnityEngine.Object.FindObjectOfType<MenuCanvas>().removeAdsPopup.transform, "BuyRemoveAds/Button");
		Assert.Equal(1, GameData.instance.removeAds);
		IronSource.Agent.SetInterstitialReady(true);
		Frames.Run(5f);
		// Fill stays ready for 5 s after the purchase, yet the count is still the single show from
		// before.
		Assert.Single(IronSource.Agent.ShownPlacements);
	}

	[Fact]
	public void ResumingTheAppShowsTheLoadedAppOpenAd()
	{
		Clean();
		// The first load has to fill, or the first resume would have nothing to show.
		AppOpenAd.SetNextLoadFills(true);
		Menu();
		Application.SetFocus(false);
		Assert.Equal(0, AppOpenAd.ShownCount);
		// Losing focus showed nothing; this fill is for the reload after the first ad is
		// dismissed, which the second resume shows.
		AppOpenAd.SetNextLoadFills(true);
		Application.SetFocus(true);
		Assert.Equal(1, AppOpenAd.ShownCount);
		// The shown ad is spent: the next resume shows the one loaded when it was dismissed.
		Application.SetFocus(false);
		Application.SetFocus(true);
		Assert.Equal(2, AppOpenAd.ShownCount);
	}

	/// <summary>
	/// Gives each displayer test a newly added provider, initialized with default params and a
	/// configuration that carries only an Appodeal key.
	/// </summary>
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
		// Marking the interstitial loaded on every call leaves the displayer's pacing as the only
		// reason to refuse.
		Func<bool> show = () => { Appodeal.SetLoaded(Appodeal.INTERSTITIAL, true); return displayer.ShowInterstitial(provider, new InterstitialParams()); };
		Assert.True(show());
		Frames.Run(20f);
		Assert.False(show());
		Frames.Run(11f);
		// With a rate of 30, a show at 0 s allows another at 31 s but not at 20 s.
		Assert.True(show());
	}

	[Fact]
	public void RequestBasedShowsOnTheMaxThresholdRequest()
	{
		AppodealAdProvider provider = Provider();
		var displayer = new RequestBasedAdDisplayer { maxThreshold = 3 };
		displayer.Initialize();
		Appodeal.SetLoaded(Appodeal.INTERSTITIAL, true);
		// With maxThreshold 3, the first two requests are refused and the third one shows.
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
		// StepUntil gives up after 10 s of wall time, so a manager stuck in none fails on the
		// assertions that follow.
		LocalServer.StepUntil(() => elbeRix.adManager.adManagerState != AdManagerState.none);
		return elbeRix.adManager;
	}

	[Theory, InlineData(false, "Yes", AdManagerState.active), InlineData(false, "No", AdManagerState.blockedByGDPR), InlineData(true, "No", AdManagerState.active)]
	public void GdprCountryOpensConsentAndItsButtonsAnswerIt(bool restricted, string answer, AdManagerState state)
	{
		using var server = new LocalServer();
		// The controller lists this bundle's unit and points to ads.json; there behaviour 1 with
		// maxThreshold:2 must give a RequestBasedAdDisplayer of threshold 2, and the IP service
		// answers DE, which is listed in GDPRCountries.
		server.pages["/ValdatixAdManager/AdManagerController.json"] = "{\"units\":[{\"bundleID\":\"com.stickman.game\",\"unitIsEnabled\":true,\"localServerConfigurationPath\":\"ads.json\"}]}";
		server.pages["/ads.json"] = "{\"appodealKey\":\"k\",\"adDisplayerConfiguration\":{\"behaviour\":1,\"parameters\":[\"maxThreshold:2\"]},\"checkGDPR\":true,\"supportsDisabledDataCollection\":" + (restricted ? "true" : "false") + ",\"GDPRCountries\":[\"DE\"]}";
		server.pages["/json"] = "{\"countryCode\":\"DE\"}";
		AdManagers ads = ElbeRixAds(server);
		// Before any answer Appodeal stays uninitialized; a config with
		// supportsDisabledDataCollection waits in restrictedByGDPR, any other in blockedByGDPR.
		Assert.Equal(restricted ? AdManagerState.restrictedByGDPR : AdManagerState.blockedByGDPR, ads.adManagerState);
		Assert.False(Appodeal.isInitialized(Appodeal.INTERSTITIAL));
		Transform canvas = ads.consentDialog.canvas.transform;
		Transform question = canvas.Find(restricted ? "DataDisableConsent" : "Consent");
		Assert.True(question.gameObject.activeInHierarchy);
		question.Find(answer).GetComponent<Button>().onClick.Invoke();
		// One tuple checks the state, consent and stored value: Yes on either path ends active
		// with consent and stores 1, No ends active if restricted or blockedByGDPR if not, and
		// stores 0.
		Assert.Equal((state, answer == "Yes", answer == "Yes" ? 1 : 0), (ads.adManagerState, Appodeal.isInitialized(Appodeal.INTERSTITIAL) && Appodeal.HasConsent, PlayerPrefs.GetInt(AdManagers.CONSENT_VALUE_PATH)));
		Assert.Equal(2, ((RequestBasedAdDisplayer)ads.adDisplayer).maxThreshold);
		// The Ok button sits under the answered panel, for example DataDisableNo/Ok when
		// restricted or Yes/Ok otherwise, and pressing it hides the whole consent canvas.
		canvas.Find((restricted ? "DataDisable" : "") + answer + "/Ok").GetComponent<Button>().onClick.Invoke();
		Assert.False(canvas.gameObject.activeSelf);
	}

	[Fact]
	public void WithoutServerConfigurationTheShippedDefaultIsUsed()
	{
		// With no pages registered every request gets a 404, yet the manager ends active with a
		// TimeBasedAdDisplayer at a 30 s rate.
		using var server = new LocalServer();
		AdManagers ads = ElbeRixAds(server);
		Assert.Equal(AdManagerState.active, ads.adManagerState);
		Assert.Equal(30f, ((TimeBasedAdDisplayer)ads.adDisplayer).interstitialShowRate);
	}
}
