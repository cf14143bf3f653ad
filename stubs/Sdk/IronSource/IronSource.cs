// Stand-in for the ironSource SDK (global namespace): no ad is ever ready unless a test says so; showing raises the SDK's events in order.
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class IronSource
{
	public static IronSource Agent { get; } = new IronSource();

	bool m_InterstitialReady, m_RewardedAvailable, m_NextRewarded, m_NextBannerLoads;
	public string AppKey { get; private set; }
	public bool Initialized { get; private set; }
	public bool BannerShown { get; private set; }
	public readonly Dictionary<string, string[]> MetaData = new Dictionary<string, string[]>();
	public readonly List<string> ShownPlacements = new List<string>();

	public void init(string appKey) => init(appKey, IronSourceAdUnits.REWARDED_VIDEO, IronSourceAdUnits.INTERSTITIAL, IronSourceAdUnits.BANNER);

	public void init(string appKey, params string[] adUnits)
	{
		AppKey = appKey;
		Initialized = true;
		IronSourceEvents.Raise(IronSourceEvents.s_onSdkInitializationCompleted);
	}

	public void validateIntegration() { }
	public void setMetaData(string key, string value) => MetaData[key] = new[] { value };
	public IronSourcePlacement getPlacementInfo(string placementName) => new IronSourcePlacement(placementName ?? "DefaultRewardedVideo", "Reward", 1);

	public void SetInterstitialReady(bool ready)
	{
		m_InterstitialReady = ready;
		if (ready) IronSourceEvents.Raise(IronSourceEvents.s_onInterstitialAdReady);
	}

	public void SetRewardedVideoAvailable(bool available)
	{
		bool changed = m_RewardedAvailable != available;
		m_RewardedAvailable = available;
		if (!changed) return;
		IronSourceEvents.Raise(IronSourceEvents.s_onRewardedVideoAvailabilityChanged, available);
		if (available) IronSourceEvents.Raise(IronSourceEvents.s_onRewardedVideoAdReady);
	}

	public void SetNextRewardedOutcome(bool rewarded) => m_NextRewarded = rewarded;

	public void Reset()
	{
		m_InterstitialReady = m_RewardedAvailable = m_NextRewarded = m_NextBannerLoads = false;
		Initialized = BannerShown = false;
		MetaData.Clear();
		ShownPlacements.Clear();
		IronSourceEvents.ClearAll();
	}

	public bool isRewardedVideoAvailable() => m_RewardedAvailable;
	public void showRewardedVideo() => showRewardedVideo("DefaultRewardedVideo");

	public void showRewardedVideo(string placementName)
	{
		if (!m_RewardedAvailable)
		{
			IronSourceEvents.Raise(IronSourceEvents.s_onRewardedVideoAdShowFailed, new IronSourceError(520, "Show Fail - No ads to show"));
			return;
		}
		bool rewarded = m_NextRewarded;
		m_NextRewarded = false;
		ShownPlacements.Add(placementName);
		SetRewardedVideoAvailable(false);
		IronSourceEvents.Raise(IronSourceEvents.s_onRewardedVideoAdOpened);
		IronSourceEvents.Raise(IronSourceEvents.s_onRewardedVideoAdStarted);
		RaiseImpression(IronSourceAdUnits.REWARDED_VIDEO, placementName);
		IronSourceEvents.Raise(IronSourceEvents.s_onRewardedVideoAdEnded);
		if (rewarded) IronSourceEvents.Raise(IronSourceEvents.s_onRewardedVideoAdRewarded, getPlacementInfo(placementName));
		IronSourceEvents.Raise(IronSourceEvents.s_onRewardedVideoAdClosed);
	}

	public bool isInterstitialReady() => m_InterstitialReady;
	public void showInterstitial() => showInterstitial("DefaultInterstitial");

	public void showInterstitial(string placementName)
	{
		if (!m_InterstitialReady)
		{
			IronSourceEvents.Raise(IronSourceEvents.s_onInterstitialAdShowFailed, new IronSourceError(520, "Show Fail - No ads to show"));
			return;
		}
		m_InterstitialReady = false;
		ShownPlacements.Add(placementName);
		IronSourceEvents.Raise(IronSourceEvents.s_onInterstitialAdOpened);
		IronSourceEvents.Raise(IronSourceEvents.s_onInterstitialAdShowSucceeded);
		RaiseImpression(IronSourceAdUnits.INTERSTITIAL, placementName);
		IronSourceEvents.Raise(IronSourceEvents.s_onInterstitialAdClosed);
	}

	static void RaiseImpression(string adUnit, string placement)
	{
		var data = new IronSourceImpressionData { adUnit = adUnit, placement = placement, adNetwork = "stand-in", country = "US", revenue = 0.0, precision = "UNDISCLOSED" };
		IronSourceEvents.Raise(IronSourceEvents.s_onImpressionSuccess, data);
		IronSourceEvents.Raise(IronSourceEvents.s_onImpressionDataReady, data);
	}
}

public partial class IronSourceConfig
{
	public static IronSourceConfig Instance { get; } = new IronSourceConfig();
	public bool ClientSideCallbacks { get; private set; }

	public void setClientSideCallbacks(bool status) => ClientSideCallbacks = status;
}

public partial class IronSourceError
{
	readonly int m_Code;
	readonly string m_Description;

	public IronSourceError(int errorCode, string errorDescription)
	{
		m_Code = errorCode;
		m_Description = errorDescription;
	}

	public int getErrorCode() => m_Code;
	public string getDescription() => m_Description;
	public override string ToString() => m_Code + " : " + m_Description;
}

public partial class IronSourcePlacement
{
	readonly string m_Name, m_RewardName;
	readonly int m_RewardAmount;

	public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
	{
		m_Name = placementName;
		m_RewardName = rewardName;
		m_RewardAmount = rewardAmount;
	}
	public override string ToString() => m_Name + " : " + m_RewardName + " : " + m_RewardAmount;
}

public partial class IronSourceImpressionData
{
	public string adUnit,adNetwork,country,placement,precision;
	public double? revenue;

	public IronSourceImpressionData() { }

	public override string ToString() => "IronSourceImpressionData{adUnit=" + adUnit + ", adNetwork=" + adNetwork + ", placement=" + placement + ", country=" + country + ", revenue=" + revenue + "}";
}

public static partial class IronSourceAdUnits
{
	public const string REWARDED_VIDEO = "rewardedvideo";
	public const string INTERSTITIAL = "interstitial";
	public const string BANNER = "banner";
}

public partial class IronSourceEvents : MonoBehaviour
{
	static void Add<T>(ref T field, T value) where T : Delegate
	{
		if (value == null) return;
		if (field == null || Array.IndexOf(field.GetInvocationList(), value) < 0) field = (T)Delegate.Combine(field, value);
	}

	static void Sub<T>(ref T field, T value) where T : Delegate => field = (T)Delegate.Remove(field, value);

	internal static void Raise(Action a) => a?.Invoke();
	internal static void Raise<T>(Action<T> a, T value) => a?.Invoke(value);

	internal static Action s_onSdkInitializationCompleted;
	internal static Action s_onInterstitialAdReady, s_onInterstitialAdOpened, s_onInterstitialAdClosed, s_onInterstitialAdShowSucceeded, s_onInterstitialAdClicked;
	internal static Action<IronSourceError> s_onInterstitialAdLoadFailed, s_onInterstitialAdShowFailed;
	internal static Action s_onRewardedVideoAdOpened, s_onRewardedVideoAdClosed, s_onRewardedVideoAdStarted, s_onRewardedVideoAdEnded, s_onRewardedVideoAdReady;
	internal static Action<bool> s_onRewardedVideoAvailabilityChanged;
	internal static Action<IronSourcePlacement> s_onRewardedVideoAdRewarded, s_onRewardedVideoAdClicked;
	internal static Action<IronSourceError> s_onRewardedVideoAdShowFailed, s_onRewardedVideoAdLoadFailed;
	internal static Action s_onBannerAdLoaded, s_onBannerAdClicked, s_onBannerAdScreenPresented, s_onBannerAdScreenDismissed, s_onBannerAdLeftApplication;
	internal static Action<IronSourceError> s_onBannerAdLoadFailed;
	internal static Action<IronSourceImpressionData> s_onImpressionSuccess, s_onImpressionDataReady;

	internal static void ClearAll()
	{
		s_onSdkInitializationCompleted = null;
		s_onInterstitialAdReady = s_onInterstitialAdOpened = s_onInterstitialAdClosed = s_onInterstitialAdShowSucceeded = s_onInterstitialAdClicked = null;
		s_onInterstitialAdLoadFailed = s_onInterstitialAdShowFailed = null;
		s_onRewardedVideoAdOpened = s_onRewardedVideoAdClosed = s_onRewardedVideoAdStarted = s_onRewardedVideoAdEnded = s_onRewardedVideoAdReady = null;
		s_onRewardedVideoAvailabilityChanged = null;
		s_onRewardedVideoAdRewarded = s_onRewardedVideoAdClicked = null;
		s_onRewardedVideoAdShowFailed = s_onRewardedVideoAdLoadFailed = null;
		s_onBannerAdLoaded = s_onBannerAdClicked = s_onBannerAdScreenPresented = s_onBannerAdScreenDismissed = s_onBannerAdLeftApplication = null;
		s_onBannerAdLoadFailed = null;
		s_onImpressionSuccess = s_onImpressionDataReady = null;
	}

	public static event Action onSdkInitializationCompletedEvent { add => Add(ref s_onSdkInitializationCompleted, value); remove => Sub(ref s_onSdkInitializationCompleted, value); }

	public static event Action onInterstitialAdReadyEvent { add => Add(ref s_onInterstitialAdReady, value); remove => Sub(ref s_onInterstitialAdReady, value); }
	public static event Action<IronSourceError> onInterstitialAdLoadFailedEvent { add => Add(ref s_onInterstitialAdLoadFailed, value); remove => Sub(ref s_onInterstitialAdLoadFailed, value); }
	public static event Action onInterstitialAdOpenedEvent { add => Add(ref s_onInterstitialAdOpened, value); remove => Sub(ref s_onInterstitialAdOpened, value); }
	public static event Action onInterstitialAdClosedEvent { add => Add(ref s_onInterstitialAdClosed, value); remove => Sub(ref s_onInterstitialAdClosed, value); }
	public static event Action onInterstitialAdShowSucceededEvent { add => Add(ref s_onInterstitialAdShowSucceeded, value); remove => Sub(ref s_onInterstitialAdShowSucceeded, value); }
	public static event Action<IronSourceError> onInterstitialAdShowFailedEvent { add => Add(ref s_onInterstitialAdShowFailed, value); remove => Sub(ref s_onInterstitialAdShowFailed, value); }
	public static event Action onInterstitialAdClickedEvent { add => Add(ref s_onInterstitialAdClicked, value); remove => Sub(ref s_onInterstitialAdClicked, value); }

	public static event Action onRewardedVideoAdOpenedEvent { add => Add(ref s_onRewardedVideoAdOpened, value); remove => Sub(ref s_onRewardedVideoAdOpened, value); }
	public static event Action onRewardedVideoAdClosedEvent { add => Add(ref s_onRewardedVideoAdClosed, value); remove => Sub(ref s_onRewardedVideoAdClosed, value); }
	public static event Action onRewardedVideoAdStartedEvent { add => Add(ref s_onRewardedVideoAdStarted, value); remove => Sub(ref s_onRewardedVideoAdStarted, value); }
	public static event Action onRewardedVideoAdReadyEvent { add => Add(ref s_onRewardedVideoAdReady, value); remove => Sub(ref s_onRewardedVideoAdReady, value); }
	public static event Action<bool> onRewardedVideoAvailabilityChangedEvent { add => Add(ref s_onRewardedVideoAvailabilityChanged, value); remove => Sub(ref s_onRewardedVideoAvailabilityChanged, value); }
	public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent { add => Add(ref s_onRewardedVideoAdRewarded, value); remove => Sub(ref s_onRewardedVideoAdRewarded, value); }
	public static event Action<IronSourcePlacement> onRewardedVideoAdClickedEvent { add => Add(ref s_onRewardedVideoAdClicked, value); remove => Sub(ref s_onRewardedVideoAdClicked, value); }
	public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent { add => Add(ref s_onRewardedVideoAdShowFailed, value); remove => Sub(ref s_onRewardedVideoAdShowFailed, value); }
	public static event Action<IronSourceError> onRewardedVideoAdLoadFailedEvent { add => Add(ref s_onRewardedVideoAdLoadFailed, value); remove => Sub(ref s_onRewardedVideoAdLoadFailed, value); }

	public static event Action<IronSourceImpressionData> onImpressionSuccessEvent { add => Add(ref s_onImpressionSuccess, value); remove => Sub(ref s_onImpressionSuccess, value); }
	public static event Action<IronSourceImpressionData> onImpressionDataReadyEvent { add => Add(ref s_onImpressionDataReady, value); remove => Sub(ref s_onImpressionDataReady, value); }
}
