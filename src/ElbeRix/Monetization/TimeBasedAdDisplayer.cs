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
			this.lastInterstitialShowTime = Time.time - this.interstitialShowRate;
		}

		public override bool ShowInterstitial(AdProvider _adProvider, InterstitialParams p)
		{
			if (Time.time - this.lastInterstitialShowTime < this.interstitialShowRate || !_adProvider.DisplayInterstitial(p))
			{
				return false;
			}
			this.lastInterstitialShowTime = Time.time;
			return true;
		}

		public override void ShowRewarded(AdProvider _adProvider, RewardedParams p)
		{
			if (_adProvider.DisplayRewarded(p) && this.rewardedAffects)
			{
				this.lastInterstitialShowTime = Time.time;
			}
		}

		public const string SHOW_RATE_PARAM_NAME = "showRate";

		public const string REWARDED_AFFECTS_PARAM_NAME = "rewardedAffects";

		public float interstitialShowRate;

		public bool rewardedAffects;

		public float lastInterstitialShowTime;
	}
}
