/*
 * Base ad displayer whose virtual methods do nothing until a subclass overrides them.
 */
using ElbeRix.Data;

namespace ElbeRix.Monetization
{
	public class AdDisplayer
	{
		public virtual bool ShowInterstitial(AdProvider adProvider, InterstitialParams interstitialParams)
		{
			// Reports false, the bool default.
			return default(bool);
		}

		public virtual void ShowRewarded(AdProvider adProvider, RewardedParams rewardedParams)
		{
		}

		public virtual void Initialize()
		{
		}
	}
}
