using System;
using System.Collections.Generic;
using AppodealAds.Unity.Common;
using UnityEngine;

namespace ElbeRix.Monetization
{
	/// <summary>
	/// Implements the Appodeal listener interfaces so this object receives interstitial and
	/// rewarded-video events.
	/// </summary>
	public class AppodealAdProvider : AdProvider, IInterstitialAdListener, IRewardedVideoAdListener
	{
		public override bool Initialize(AdProviderInitParams initParams, AdManagerConfiguration _configuration)
		{
			bool result = default(bool);
			return result;
		}

		public override bool DisplayInterstitial(InterstitialParams interstitialParams)
		{
			bool result = default(bool);
			return result;
		}

		public override bool DisplayRewarded(RewardedParams rewardedParams)
		{
			bool result = default(bool);
			return result;
		}

		public void onInterstitialClicked()
		{
		}

		public void onInterstitialClosed()
		{
		}

		public void onInterstitialFailedToLoad()
		{
		}

		/// <summary>
		/// isPrecache separates Appodeal precache loads from regular loads.
		/// </summary>
		public void onInterstitialLoaded(bool isPrecache)
		{
		}

		public void onInterstitialShown()
		{
		}

		public void onRewardedVideoLoaded()
		{
		}

		public void onRewardedVideoFailedToLoad()
		{
		}

		public void onRewardedVideoShown()
		{
		}

		/// <summary>
		/// Fires when the reward is earned. Closing is reported separately through
		/// onRewardedVideoClosed.
		/// </summary>
		public void onRewardedVideoFinished(int amount, string name)
		{
		}

		public void onRewardedVideoClosed(bool finished)
		{
		}

		public AdManagerConfiguration configuration;

		public Action<RewardedResult> rewardedCallback;

		public List<string> disabledNetworks;
	}
}
