using UnityEngine;

namespace ElbeRix.Monetization
{
	/// <summary>
	/// Paces interstitials by time since lastInterstitialShowTime. rewardedAffects decides whether
	/// rewarded ads count toward that time.
	/// </summary>
	public class TimeBasedAdDisplayer : AdDisplayer
	{
		public override void Initialize()
		{
		}

		public override bool ShowInterstitial(AdProvider _adProvider, InterstitialParams p)
		{
			bool result = default(bool);
			return result;
		}

		public override void ShowRewarded(AdProvider _adProvider, RewardedParams p)
		{
		}

		public const string SHOW_RATE_PARAM_NAME = "showRate";

		public const string REWARDED_AFFECTS_PARAM_NAME = "rewardedAffects";

		public float interstitialShowRate;

		public bool rewardedAffects;

		public float lastInterstitialShowTime;
	}
}
