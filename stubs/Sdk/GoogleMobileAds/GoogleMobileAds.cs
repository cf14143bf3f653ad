// Stand-in for Google Mobile Ads (GoogleMobileAds.Api, GoogleMobileAds.Common): nothing loads ("No fill") unless a test
// fills the next app-open load; the app state follows the host's focus (Application.SetFocus).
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

		static bool s_NextLoadFills;
		public static int ShownCount { get; private set; }
		public static void SetNextLoadFills(bool fills) => s_NextLoadFills = fills;
		public static void Reset() { s_NextLoadFills = false; ShownCount = 0; }

		bool m_Shown;
		public event EventHandler<EventArgs> OnAdDidDismissFullScreenContent;
		public event EventHandler<EventArgs> OnAdDidPresentFullScreenContent;
		/// <summary>
		/// Subscribing keeps no handler, so impression and paid events never fire, unlike on a real
		/// ad.
		/// </summary>
		public event EventHandler<EventArgs> OnAdDidRecordImpression { add { } remove { } }
		public event EventHandler<AdErrorEventArgs> OnAdFailedToPresentFullScreenContent;
		public event EventHandler<AdValueEventArgs> OnPaidEvent { add { } remove { } }

		public static void LoadAd(string adUnitId, ScreenOrientation orientation, AdRequest request, Action<AppOpenAd, AdFailedToLoadEventArgs> adLoadCallback)
		{
			bool fills = s_NextLoadFills;
			s_NextLoadFills = false;
			// The callback runs at once inside LoadAd; the real SDK answers later.
			adLoadCallback?.Invoke(fills ? new AppOpenAd() : null, fills ? null : new AdFailedToLoadEventArgs { LoadAdError = new LoadAdError("No fill.") });
		}

		// An ad shows once: it is presented and dismissed at once; shown again, it fails to present.
		public void Show()
		{
			if (m_Shown) { OnAdFailedToPresentFullScreenContent?.Invoke(this, new AdErrorEventArgs { AdError = new AdError("The ad has already been shown.") }); return; }
			m_Shown = true;
			ShownCount++;
			OnAdDidPresentFullScreenContent?.Invoke(this, EventArgs.Empty);
			OnAdDidDismissFullScreenContent?.Invoke(this, EventArgs.Empty);
		}
		public void Destroy() { }
	}
}

namespace GoogleMobileAds.Common
{
	public enum AppState { Background = 0, Foreground = 1 }

	public static class AppStateEventNotifier
	{
		public static event Action<AppState> AppStateChanged
		{
			add => Application.focusChanged += focus => value(focus ? AppState.Foreground : AppState.Background);
			// Removing does nothing, so an added handler stays attached; the real notifier lets it
			// be removed.
			remove { }
		}
	}
}
