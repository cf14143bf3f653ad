/*
 * Parameters for showing an interstitial ad, holding only its placement name.
 */
namespace ElbeRix.Monetization
{
    public class InterstitialParams
    {
        public string placement;
    }
}
