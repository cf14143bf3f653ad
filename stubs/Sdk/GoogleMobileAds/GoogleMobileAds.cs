// Stand-in for Google Mobile Ads (GoogleMobileAds.Api, GoogleMobileAds.Common): nothing ever loads ("No fill").
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public partial class AdRequest
	{
		public partial class Builder { public AdRequest Build() => new AdRequest(); }
	}

	public partial class AdError
	{
		readonly string m_Message;
		public AdError(string message) { m_Message = message; }
		public string GetMessage() => m_Message;
	}

	public partial class LoadAdError : AdError { public LoadAdError(string message) : base(message) { } }
	public partial class AdErrorEventArgs : EventArgs { public AdError AdError { get; set; } }
	public partial class AdFailedToLoadEventArgs : EventArgs { public LoadAdError LoadAdError { get; set; } }
	public partial class AdValue { public long Value { get; set; } public string CurrencyCode { get; set; } }
	public partial class AdValueEventArgs : EventArgs { public AdValue AdValue { get; set; } }

	public partial class AppOpenAd
	{
		AppOpenAd() { }

		public event EventHandler<EventArgs> OnAdDidDismissFullScreenContent { add { } remove { } }
		public event EventHandler<EventArgs> OnAdDidPresentFullScreenContent { add { } remove { } }
		public event EventHandler<EventArgs> OnAdDidRecordImpression { add { } remove { } }
		public event EventHandler<AdErrorEventArgs> OnAdFailedToPresentFullScreenContent { add { } remove { } }
		public event EventHandler<AdValueEventArgs> OnPaidEvent { add { } remove { } }

		public static void LoadAd(string adUnitId, ScreenOrientation orientation, AdRequest request, Action<AppOpenAd, AdFailedToLoadEventArgs> adLoadCallback)
			=> adLoadCallback?.Invoke(null, new AdFailedToLoadEventArgs { LoadAdError = new LoadAdError("No fill.") });

		public void Show() { }
		public void Destroy() { }
	}
}

namespace GoogleMobileAds.Common
{
	public enum AppState { Background = 0, Foreground = 1 }
}
