// Stand-in for Google Mobile Ads (GoogleMobileAds.Api, GoogleMobileAds.Common): nothing ever loads ("No fill") unless a test's SetNextLoadSucceeds(true) lets the next load fill.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdapterState { NotReady = 0, Ready = 1 }
	public enum AdPosition { Top = 0, Bottom = 1, TopLeft = 2, TopRight = 3, BottomLeft = 4, BottomRight = 5, Center = 6 }
	public enum Orientation { Current = 0, Landscape = 1, Portrait = 2 }
	public enum TagForChildDirectedTreatment { Unspecified = -1, False = 0, True = 1 }
	public enum TagForUnderAgeOfConsent { Unspecified = -1, False = 0, True = 1 }
	public enum PublisherPrivacyPersonalizationState { Default = 0, Enabled = 1, Disabled = 2 }

	public partial class AdapterStatus
	{
		public AdapterState InitializationState { get; }
		public string Description { get; }
		public int Latency { get; }
		public AdapterStatus(AdapterState state, string description, int latency) { InitializationState = state; Description = description; Latency = latency; }
	}

	public partial class InitializationStatus
	{
		readonly Dictionary<string, AdapterStatus> m_Map = new Dictionary<string, AdapterStatus>();
		public AdapterStatus getAdapterStatusForClassName(string className) => m_Map.TryGetValue(className, out var s) ? s : null;
		public Dictionary<string, AdapterStatus> getAdapterStatusMap() => new Dictionary<string, AdapterStatus>(m_Map);
	}

	public partial class MaxAdContentRating
	{
		public string Value { get; }
		MaxAdContentRating(string value) { Value = value; }
		public static MaxAdContentRating G => new MaxAdContentRating("G");
		public static MaxAdContentRating PG => new MaxAdContentRating("PG");
		public static MaxAdContentRating T => new MaxAdContentRating("T");
		public static MaxAdContentRating MA => new MaxAdContentRating("MA");
		public static MaxAdContentRating Unspecified => new MaxAdContentRating("");
		public static MaxAdContentRating ToMaxAdContentRating(string value) => new MaxAdContentRating(value);
	}

	public partial class RequestConfiguration
	{
		public MaxAdContentRating MaxAdContentRating;
		public TagForChildDirectedTreatment? TagForChildDirectedTreatment;
		public TagForUnderAgeOfConsent? TagForUnderAgeOfConsent;
		public PublisherPrivacyPersonalizationState PublisherPrivacyPersonalizationState;
		public List<string> TestDeviceIds = new List<string>();
		public bool? SameAppKeyEnabled;

		public RequestConfiguration() { }

		public partial class Builder
		{
			readonly RequestConfiguration m_Config = new RequestConfiguration();
			public Builder SetMaxAdContentRating(MaxAdContentRating rating) { m_Config.MaxAdContentRating = rating; return this; }
			public Builder SetTagForChildDirectedTreatment(TagForChildDirectedTreatment? tag) { m_Config.TagForChildDirectedTreatment = tag; return this; }
			public Builder SetTagForUnderAgeOfConsent(TagForUnderAgeOfConsent? tag) { m_Config.TagForUnderAgeOfConsent = tag; return this; }
			public Builder SetTestDeviceIds(List<string> ids) { m_Config.TestDeviceIds = ids ?? new List<string>(); return this; }
			public Builder SetSameAppKeyEnabled(bool enabled) { m_Config.SameAppKeyEnabled = enabled; return this; }
			public RequestConfiguration build() => m_Config;
			public RequestConfiguration Build() => m_Config;
		}

		public Builder ToBuilder() => new Builder()
			.SetMaxAdContentRating(MaxAdContentRating)
			.SetTagForChildDirectedTreatment(TagForChildDirectedTreatment)
			.SetTagForUnderAgeOfConsent(TagForUnderAgeOfConsent)
			.SetTestDeviceIds(TestDeviceIds);
	}

	public partial class AdRequest
	{
		public const string Version = "8.0.0";
		public const string TestDeviceSimulator = "SIMULATOR";
		public HashSet<string> Keywords = new HashSet<string>();
		public Dictionary<string, string> Extras = new Dictionary<string, string>();

		public AdRequest() { }

		public partial class Builder
		{
			readonly AdRequest m_Request = new AdRequest();
			public Builder AddKeyword(string keyword) { m_Request.Keywords.Add(keyword); return this; }
			public Builder AddExtra(string key, string value) { m_Request.Extras[key] = value; return this; }
			public Builder AddTestDevice(string deviceId) => this;
			public AdRequest Build() => m_Request;
		}
	}

	public partial class ResponseInfo
	{
		public string GetResponseId() => null;
		public string GetMediationAdapterClassName() => null;
		public override string ToString() => "";
	}

	public partial class AdError
	{
		readonly int m_Code;
		readonly string m_Message, m_Domain;
		readonly AdError m_Cause;

		public AdError(int code, string message, string domain = "com.google.android.gms.ads", AdError cause = null)
		{
			m_Code = code;
			m_Message = message;
			m_Domain = domain;
			m_Cause = cause;
		}

		public int GetCode() => m_Code;
		public string GetDomain() => m_Domain;
		public string GetMessage() => m_Message;
		public AdError GetCause() => m_Cause;
		public override string ToString() => "Code: " + m_Code + ", Message: " + m_Message + ", Domain: " + m_Domain;
	}

	public partial class LoadAdError : AdError
	{
		public LoadAdError(int code, string message, string domain = "com.google.android.gms.ads", AdError cause = null) : base(code, message, domain, cause) { }
		public ResponseInfo GetResponseInfo() => new ResponseInfo();
		internal static LoadAdError NoFill() => new LoadAdError(3, "No fill.");
	}

	public partial class AdErrorEventArgs : EventArgs { public AdError AdError { get; set; } }
	public partial class AdFailedToLoadEventArgs : EventArgs { public LoadAdError LoadAdError { get; set; } }

	public partial class AdValue
	{
		public enum PrecisionType { Unknown = 0, Estimated = 1, PublisherProvided = 2, Precise = 3 }
		public PrecisionType Precision { get; set; }
		public long Value { get; set; }
		public string CurrencyCode { get; set; }
	}

	public partial class AdValueEventArgs : EventArgs { public AdValue AdValue { get; set; } }

	public partial class Reward
	{
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	public partial class AdSize
	{
		public enum Type { Standard = 0, SmartBanner = 1, AnchoredAdaptive = 2 }
		public const int FullWidth = -1;
		public int Width { get; }
		public int Height { get; }
		public Type AdType { get; }

		public AdSize(int width, int height) : this(width, height, Type.Standard) { }
		AdSize(int width, int height, Type type) { Width = width; Height = height; AdType = type; }

		public static readonly AdSize Banner = new AdSize(320, 50);
		public static readonly AdSize MediumRectangle = new AdSize(300, 250);
		public static readonly AdSize IABBanner = new AdSize(468, 60);
		public static readonly AdSize Leaderboard = new AdSize(728, 90);
		public static readonly AdSize SmartBanner = new AdSize(FullWidth, 0, Type.SmartBanner);

		public static AdSize GetCurrentOrientationAnchoredAdaptiveBannerAdSizeWithWidth(int width) => new AdSize(width, 50, Type.AnchoredAdaptive);
		public static AdSize GetPortraitAnchoredAdaptiveBannerAdSizeWithWidth(int width) => new AdSize(width, 50, Type.AnchoredAdaptive);
		public static AdSize GetLandscapeAnchoredAdaptiveBannerAdSizeWithWidth(int width) => new AdSize(width, 50, Type.AnchoredAdaptive);
	}

	public static partial class MobileAds
	{
		public static bool Initialized { get; private set; }
		public static bool RaiseAdEventsOnUnityMainThread { get; set; }
		public static bool iOSAppPauseOnBackground { get; private set; }
		public static bool ApplicationMuted { get; private set; }
		public static float ApplicationVolume { get; private set; } = 1f;
		static RequestConfiguration s_Config = new RequestConfiguration();

		// Initialization completes at once with no adapters.
		public static void Initialize(Action<InitializationStatus> initCompleteAction)
		{
			Initialized = true;
			initCompleteAction?.Invoke(new InitializationStatus());
		}

		public static void DisableMediationInitialization() { }
		public static void SetApplicationMuted(bool muted) => ApplicationMuted = muted;
		public static void SetApplicationVolume(float volume) => ApplicationVolume = volume;
		public static void SetiOSAppPauseOnBackground(bool pause) => iOSAppPauseOnBackground = pause;
		public static void SetRequestConfiguration(RequestConfiguration requestConfiguration) => s_Config = requestConfiguration ?? new RequestConfiguration();
		public static RequestConfiguration GetRequestConfiguration() => s_Config;
		public static float GetDeviceScale() => 1f;
		public static int GetDeviceSafeWidth() => Screen.width;
	}

	// Shared by the full-screen formats: load outcome, events, showing once.
	public abstract partial class FullScreenAd
	{
		protected readonly string m_AdUnitId;
		protected bool m_Loaded, m_Shown, m_Destroyed;

		protected FullScreenAd(string adUnitId) { m_AdUnitId = adUnitId; }

		public event EventHandler<EventArgs> OnAdDidDismissFullScreenContent;
		public event EventHandler<EventArgs> OnAdDidPresentFullScreenContent;
		public event EventHandler<EventArgs> OnAdDidRecordImpression;
		public event EventHandler<AdErrorEventArgs> OnAdFailedToPresentFullScreenContent;
		public event EventHandler<AdValueEventArgs> OnPaidEvent;
		public event Action OnAdFullScreenContentClosed;
		public event Action OnAdFullScreenContentOpened;
		public event Action<AdError> OnAdFullScreenContentFailed;
		public event Action<AdValue> OnAdPaid;
		public event Action OnAdImpressionRecorded;
		public event Action OnAdClicked;

		public string GetAdUnitID() => m_AdUnitId;
		public ResponseInfo GetResponseInfo() => new ResponseInfo();
		public bool CanShowAd() => m_Loaded && !m_Shown && !m_Destroyed;
		public bool IsLoaded() => CanShowAd();
		public virtual void Destroy() => m_Destroyed = true;

		// A show presents the ad, records an impression and a (zero) paid value, gives the reward if any, then dismisses it.
		protected void DoShow(Action beforeDismiss)
		{
			if (!CanShowAd())
			{
				var error = new AdError(m_Destroyed ? 1 : 3, m_Destroyed ? "The ad has been destroyed." : "The ad is not ready to be shown.");
				OnAdFailedToPresentFullScreenContent?.Invoke(this, new AdErrorEventArgs { AdError = error });
				OnAdFullScreenContentFailed?.Invoke(error);
				return;
			}
			m_Shown = true;
			OnAdDidPresentFullScreenContent?.Invoke(this, EventArgs.Empty);
			OnAdFullScreenContentOpened?.Invoke();
			OnAdDidRecordImpression?.Invoke(this, EventArgs.Empty);
			OnAdImpressionRecorded?.Invoke();
			var value = new AdValue { Precision = AdValue.PrecisionType.Unknown, Value = 0, CurrencyCode = "USD" };
			OnPaidEvent?.Invoke(this, new AdValueEventArgs { AdValue = value });
			OnAdPaid?.Invoke(value);
			beforeDismiss?.Invoke();
			OnAdDidDismissFullScreenContent?.Invoke(this, EventArgs.Empty);
			OnAdFullScreenContentClosed?.Invoke();
		}

		internal void RaiseClicked() => OnAdClicked?.Invoke();
	}

	public partial class AppOpenAd : FullScreenAd
	{
		static bool s_NextLoadSucceeds;
		AppOpenAd(string adUnitId) : base(adUnitId) { m_Loaded = true; }

		// Test-only: the next load (one) fills.
		public static void SetNextLoadSucceeds(bool succeeds) => s_NextLoadSucceeds = succeeds;

		static AppOpenAd TryLoad(string adUnitId)
		{
			if (!s_NextLoadSucceeds) return null;
			s_NextLoadSucceeds = false;
			return new AppOpenAd(adUnitId);
		}

		public static void LoadAd(string adUnitId, ScreenOrientation orientation, AdRequest request, Action<AppOpenAd, AdFailedToLoadEventArgs> adLoadCallback)
		{
			var ad = TryLoad(adUnitId);
			adLoadCallback?.Invoke(ad, ad == null ? new AdFailedToLoadEventArgs { LoadAdError = LoadAdError.NoFill() } : null);
		}

		public static void LoadAd(string adUnitId, AdRequest request, Action<AppOpenAd, LoadAdError> adLoadCallback) => Load(adUnitId, request, adLoadCallback);

		public static void Load(string adUnitId, AdRequest request, Action<AppOpenAd, LoadAdError> adLoadCallback)
		{
			var ad = TryLoad(adUnitId);
			adLoadCallback?.Invoke(ad, ad == null ? LoadAdError.NoFill() : null);
		}

		public void Show() => DoShow(null);
	}

	public partial class InterstitialAd : FullScreenAd
	{
		static bool s_NextLoadSucceeds;

		public InterstitialAd(string adUnitId) : base(adUnitId) { }

		// Test-only: the next load (one) fills.
		public static void SetNextLoadSucceeds(bool succeeds) => s_NextLoadSucceeds = succeeds;

		internal static bool TakeFill()
		{
			bool fill = s_NextLoadSucceeds;
			s_NextLoadSucceeds = false;
			return fill;
		}

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> adLoadCallback)
		{
			InterstitialAd ad = null;
			if (TakeFill()) ad = new InterstitialAd(adUnitId) { m_Loaded = true };
			adLoadCallback?.Invoke(ad, ad == null ? LoadAdError.NoFill() : null);
		}

		public void LoadAd(AdRequest request)
		{
			m_Shown = false;
			m_Loaded = TakeFill();
			if (m_Loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
			else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { LoadAdError = LoadAdError.NoFill() });
		}

		public void Show() => DoShow(null);
	}

	public partial class RewardedAd : FullScreenAd
	{
		static bool s_NextLoadSucceeds;
		public static Reward DefaultReward = new Reward { Type = "Reward", Amount = 1 };

		public RewardedAd(string adUnitId) : base(adUnitId) { }

		// Test-only: the next load (one) fills.
		public static void SetNextLoadSucceeds(bool succeeds) => s_NextLoadSucceeds = succeeds;

		static bool TakeFill()
		{
			bool fill = s_NextLoadSucceeds;
			s_NextLoadSucceeds = false;
			return fill;
		}

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnUserEarnedReward;

		public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> adLoadCallback)
		{
			RewardedAd ad = null;
			if (TakeFill()) ad = new RewardedAd(adUnitId) { m_Loaded = true };
			adLoadCallback?.Invoke(ad, ad == null ? LoadAdError.NoFill() : null);
		}

		public void LoadAd(AdRequest request)
		{
			m_Shown = false;
			m_Loaded = TakeFill();
			if (m_Loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
			else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { LoadAdError = LoadAdError.NoFill() });
		}

		public Reward GetRewardItem() => m_Loaded ? DefaultReward : null;

		// The reward is given before the ad closes.
		public void Show(Action<Reward> userRewardEarnedCallback)
			=> DoShow(() =>
			{
				userRewardEarnedCallback?.Invoke(DefaultReward);
				OnUserEarnedReward?.Invoke(this, DefaultReward);
			});

		public void Show() => Show(null);
	}

	public partial class BannerView
	{
		static bool s_NextLoadSucceeds;
		readonly string m_AdUnitId;
		bool m_Destroyed;

		public AdSize AdSize { get; }
		public AdPosition Position { get; private set; }
		public bool IsLoaded { get; private set; }
		public bool IsShown { get; private set; }

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { m_AdUnitId = adUnitId; AdSize = adSize; Position = position; }
		public BannerView(string adUnitId, AdSize adSize, int x, int y) : this(adUnitId, adSize, AdPosition.Top) { }

		// Test-only: the next banner load (one) fills.
		public static void SetNextLoadSucceeds(bool succeeds) => s_NextLoadSucceeds = succeeds;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<AdValueEventArgs> OnPaidEvent;
		public event Action OnBannerAdLoaded;
		public event Action<LoadAdError> OnBannerAdLoadFailed;
		public event Action<AdValue> OnAdPaid;
		public event Action OnAdImpressionRecorded;
		public event Action OnAdClicked;
		public event Action OnAdFullScreenContentOpened;
		public event Action OnAdFullScreenContentClosed;

		public void LoadAd(AdRequest request)
		{
			if (m_Destroyed) return;
			IsLoaded = s_NextLoadSucceeds;
			s_NextLoadSucceeds = false;
			if (IsLoaded)
			{
				IsShown = true;
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
				OnBannerAdLoaded?.Invoke();
				OnAdImpressionRecorded?.Invoke();
				return;
			}
			var error = LoadAdError.NoFill();
			OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { LoadAdError = error });
			OnBannerAdLoadFailed?.Invoke(error);
		}

		public void Show() { if (!m_Destroyed) IsShown = true; }
		public void Hide() => IsShown = false;
		public void Destroy() { m_Destroyed = true; IsShown = false; }
		public void SetPosition(AdPosition adPosition) => Position = adPosition;
		public void SetPosition(int x, int y) { }
		public float GetHeightInPixels() => AdSize.Height;
		public float GetWidthInPixels() => AdSize.Width;
		public string GetAdUnitID() => m_AdUnitId;
		public ResponseInfo GetResponseInfo() => new ResponseInfo();
		public bool IsCollapsible() => false;
	}
}

namespace GoogleMobileAds.Common
{
	public enum AppState { Background = 0, Foreground = 1 }

	public static partial class AppStateEventNotifier
	{
		public static event Action<AppState> AppStateChanged;

		// Test-only: the app goes to the background or comes back.
		public static void Raise(AppState state) => AppStateChanged?.Invoke(state);
	}

	public static partial class MobileAdsEventExecutor
	{
		public static void ExecuteInUpdate(Action action) => action?.Invoke();
	}
}
