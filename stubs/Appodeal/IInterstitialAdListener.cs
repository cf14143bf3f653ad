// Stand-in for Appodeal's interstitial callbacks (AppodealAds.Unity.Common).
namespace AppodealAds.Unity.Common
{
    /// <summary>
    /// The real listener also has click, expiry and show-failure callbacks.
    /// </summary>
    public interface IInterstitialAdListener
    {
        void onInterstitialLoaded(bool isPrecache);
        void onInterstitialFailedToLoad();
        void onInterstitialShown();
        void onInterstitialClosed();
    }
}
