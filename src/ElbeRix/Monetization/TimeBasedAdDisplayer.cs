/*
 * Lets an interstitial through only when interstitialShowRate seconds of Time.time have passed
 * since the last ad that counted.
 */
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
			// Setting the time back by one full interval lets the first request show at once. With
			// a rate of 30 at time 10, the stored time is -20, and 10 - (-20) = 30 is not below
			// 30.
			this.lastInterstitialShowTime = Time.time - this.interstitialShowRate;
		}

		public override bool ShowInterstitial(AdProvider adProvider, InterstitialParams interstitialParams)
		{
			if (Time.time - this.lastInterstitialShowTime < this.interstitialShowRate || !adProvider.DisplayInterstitial(interstitialParams))
			{
				return false;
			}
			this.lastInterstitialShowTime = Time.time;
			return true;
		}

		public override void ShowRewarded(AdProvider adProvider, RewardedParams rewardedParams)
		{
			// A rewarded show restarts the interstitial wait only when the provider accepts it and
			// rewardedAffects is true.
			if (adProvider.DisplayRewarded(rewardedParams) && this.rewardedAffects)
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
