/*
 * Shows an interstitial only on every maxThreshold-th request, while rewarded ads go straight to
 * the provider.
 */
namespace ElbeRix.Monetization
{
	/// <summary>
	/// Paces ads by request count, with currentThreshold counted against maxThreshold, named by
	/// MAX_THRESHOLD_PARAM_NAME.
	/// </summary>
	public class RequestBasedAdDisplayer : AdDisplayer
	{
		public override void Initialize()
		{
			this.currentThreshold = 0;
		}

		public override bool ShowInterstitial(AdProvider adProvider, InterstitialParams interstitialParams)
		{
			this.currentThreshold++;
			// With maxThreshold 3, calls one and two return false. Call three asks the provider,
			// and only a successful show resets the count, so after a failed show the next call
			// tries again.
			if (this.currentThreshold < this.maxThreshold || !adProvider.DisplayInterstitial(interstitialParams))
			{
				return false;
			}
			this.currentThreshold = 0;
			return true;
		}

		public override void ShowRewarded(AdProvider adProvider, RewardedParams rewardedParams)
		{
			adProvider.DisplayRewarded(rewardedParams);
		}

		public const string MAX_THRESHOLD_PARAM_NAME = "maxThreshold";

		public int maxThreshold;

		public int currentThreshold;
	}
}
