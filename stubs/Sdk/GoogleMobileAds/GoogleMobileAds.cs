// Stand-in for Google Mobile Ads (GoogleMobileAds.Api, GoogleMobileAds.Common): nothing ever loads ("No fill") unless a test's SetNextLoadSucceeds(true) lets the next load fill.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{

	public partial class AdRequest
	{

		public AdRequest() { }

		public partial class Builder
		{
			readonly AdRequest m_Request = new AdRequest();
			public AdRequest Build() => m_Request;
		}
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
		public string GetMessage() => m_Message;
		public override string ToString() => "Code: " + m_Code + ", Message: " + m_Message + ", Domain: " + m_Domain;
	}

	public partial class LoadAdError : AdError
	{
		public LoadAdError(int code, string message, string domain = "com.google.android.gms.ads", AdError cause = null) : base(code, message, domain, cause) { }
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
		public bool CanShowAd() => m_Loaded && !m_Shown && !m_Destroyed;
		public virtual void Destroy() => m_Destroyed = true;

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
	}

	public partial class AppOpenAd : FullScreenAd
	{
		static bool s_NextLoadSucceeds;
		AppOpenAd(string adUnitId) : base(adUnitId) { m_Loaded = true; }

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

		public void Show() => DoShow(null);
	}
}

namespace GoogleMobileAds.Common
{
	public enum AppState { Background = 0, Foreground = 1 }
}
