// Stand-in for the Appodeal SDK (AppodealAds.Unity.Api): no ad ever loads unless a test calls SetLoaded; a shown rewarded ad ends unfinished.
using System.Collections.Generic;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
    public static partial class Appodeal
    {
        public const int INTERSTITIAL = 3;
        public const int REWARDED_VIDEO = 128;

        static readonly HashSet<int> s_Loaded = new HashSet<int>();
        static int s_Initialized;
        static IInterstitialAdListener s_Interstitial;
        static IRewardedVideoAdListener s_Rewarded;

        public static string AppKey { get; private set; }
        public static bool HasConsent { get; private set; }

        public static void initialize(string appKey, int adTypes, bool hasConsent) { AppKey = appKey; HasConsent = hasConsent; s_Initialized |= adTypes; }
        public static bool isInitialized(int adType) => (s_Initialized & adType) == adType;
        public static void setInterstitialCallbacks(IInterstitialAdListener listener) => s_Interstitial = listener;
        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) => s_Rewarded = listener;
        /// <summary>
        /// Empty here; the real SDK's disableNetwork turns off the named ad network.
        /// </summary>
        public static void disableNetwork(string network) { }

        public static bool show(int adType, string placement)
        {
            if (!s_Loaded.Remove(adType)) return false;
            // Shown and closed fire together, and a rewarded video always closes unfinished; the
            // real SDK plays the ad between them.
            if (adType == INTERSTITIAL) { s_Interstitial?.onInterstitialShown(); s_Interstitial?.onInterstitialClosed(); }
            else { s_Rewarded?.onRewardedVideoShown(); s_Rewarded?.onRewardedVideoClosed(false); }
            return true;
        }

        public static void SetLoaded(int adType, bool loaded)
        {
            if (loaded) s_Loaded.Add(adType); else s_Loaded.Remove(adType);
            if (adType == INTERSTITIAL) { if (loaded) s_Interstitial?.onInterstitialLoaded(false); else s_Interstitial?.onInterstitialFailedToLoad(); }
            else if (loaded) s_Rewarded?.onRewardedVideoLoaded(); else s_Rewarded?.onRewardedVideoFailedToLoad();
        }

        public static void Reset()
        {
            s_Loaded.Clear();
            s_Initialized = 0;
            s_Interstitial = null;
            s_Rewarded = null;
        }
    }
}
