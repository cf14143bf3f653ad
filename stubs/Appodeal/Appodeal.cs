// Stand-in for the Appodeal SDK (AppodealAds.Unity.Api): no ad ever loads unless a test calls SetLoaded; SetOutcome says how a shown rewarded ad ends.
using System.Collections.Generic;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
    public static partial class Appodeal
    {
        public const int NONE = 0;
        public const int INTERSTITIAL = 3;
        public const int BANNER = 4;
        public const int BANNER_BOTTOM = 8;
        public const int BANNER_TOP = 16;
        public const int BANNER_VIEW = 64;
        public const int REWARDED_VIDEO = 128;
        public const int MREC = 256;

        static readonly HashSet<int> s_Loaded = new HashSet<int>();
        static readonly HashSet<int> s_Initialized = new HashSet<int>();
        static readonly Dictionary<int, bool> s_AutoCache = new Dictionary<int, bool>();
        static bool s_Finished;
        static IInterstitialAdListener s_Interstitial;
        static IRewardedVideoAdListener s_Rewarded;
        static IBannerAdListener s_Banner;

        public static readonly List<string> DisabledNetworks = new List<string>();
        public static string AppKey { get; private set; }
        public static bool HasConsent { get; private set; }
        public static int RewardAmount = 1;
        public static string RewardName = "reward";

        static IEnumerable<int> Kinds(int adTypes)
        {
            if ((adTypes & INTERSTITIAL) != 0) yield return INTERSTITIAL;
            if ((adTypes & REWARDED_VIDEO) != 0) yield return REWARDED_VIDEO;
            if ((adTypes & (BANNER | BANNER_BOTTOM | BANNER_TOP | BANNER_VIEW)) != 0) yield return BANNER;
            if ((adTypes & MREC) != 0) yield return MREC;
        }

        static int Kind(int adType)
        {
            foreach (var k in Kinds(adType)) return k;
            return NONE;
        }

        public static void initialize(string appKey, int adTypes, bool hasConsent)
        {
            AppKey = appKey;
            HasConsent = hasConsent;
            foreach (var k in Kinds(adTypes)) s_Initialized.Add(k);
        }

        public static bool isInitialized(int adType) => s_Initialized.Contains(Kind(adType));

        public static bool show(int adType, string placement)
        {
            int kind = Kind(adType);
            if (!s_Loaded.Remove(kind)) return false;
            if (kind == INTERSTITIAL)
            {
                s_Interstitial?.onInterstitialShown();
                s_Interstitial?.onInterstitialClosed();
            }
            else if (kind == REWARDED_VIDEO)
            {
                bool finished = s_Finished;
                s_Rewarded?.onRewardedVideoShown();
                if (finished) s_Rewarded?.onRewardedVideoFinished(RewardAmount, RewardName);
                s_Rewarded?.onRewardedVideoClosed(finished);
            }
            else if (kind == BANNER)
            {
                s_Loaded.Add(kind);
                s_Banner?.onBannerShown();
            }
            return true;
        }

        public static void setInterstitialCallbacks(IInterstitialAdListener listener) => s_Interstitial = listener;
        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) => s_Rewarded = listener;

        public static void disableNetwork(string network) => DisabledNetworks.Add(network);

        public static void SetLoaded(int adType, bool loaded)
        {
            int kind = Kind(adType);
            if (loaded) s_Loaded.Add(kind); else s_Loaded.Remove(kind);
            if (kind == INTERSTITIAL) { if (loaded) s_Interstitial?.onInterstitialLoaded(false); else s_Interstitial?.onInterstitialFailedToLoad(); }
            else if (kind == REWARDED_VIDEO) { if (loaded) s_Rewarded?.onRewardedVideoLoaded(); else s_Rewarded?.onRewardedVideoFailedToLoad(); }
            else if (kind == BANNER) { if (loaded) s_Banner?.onBannerLoaded(false); else s_Banner?.onBannerFailedToLoad(); }
        }

        public static void Reset()
        {
            s_Loaded.Clear();
            s_Initialized.Clear();
            s_AutoCache.Clear();
            DisabledNetworks.Clear();
            s_Finished = false;
            s_Interstitial = null;
            s_Rewarded = null;
            s_Banner = null;
        }
    }
}
