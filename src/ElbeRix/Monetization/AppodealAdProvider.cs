/*
 * Connects the ad manager to the Appodeal SDK for interstitial and rewarded-video ads. Initialize
 * registers this object for both kinds of SDK events and then starts the SDK with the configured
 * key and the consent value. For rewarded ads the caller's callback waits in rewardedCallback
 * until an SDK event or a failed show reports the result, and it is cleared after the first
 * report.
 */
using System;
using System.Collections.Generic;
using AppodealAds.Unity.Api;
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
			this.configuration = _configuration;
			// disabledNetworks may be null, and any networks in it are disabled before the SDK is
			// initialized.
			if (this.disabledNetworks != null)
			{
				foreach (string network in this.disabledNetworks)
				{
					Appodeal.disableNetwork(network);
				}
			}
			Appodeal.setInterstitialCallbacks(this);
			Appodeal.setRewardedVideoCallbacks(this);
			Appodeal.initialize(this.configuration.appodealKey, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO, initParams.consentValue);
			return true;
		}

		public override bool DisplayInterstitial(InterstitialParams interstitialParams)
		{
			return Appodeal.show(Appodeal.INTERSTITIAL, interstitialParams.placement ?? "default");
		}

		public override bool DisplayRewarded(RewardedParams rewardedParams)
		{
			// The callback is stored before the show, because the result arrives later through the
			// listener methods.
			this.rewardedCallback = rewardedParams.callback;
			if (Appodeal.show(Appodeal.REWARDED_VIDEO, rewardedParams.placement ?? "default"))
			{
				return true;
			}
			this.rewardedCallback?.Invoke(RewardedResult.failed);
			this.rewardedCallback = null;
			return false;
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
			// Because the callback is cleared after the first report, only the first of finished
			// or closed to arrive reaches the caller.
			this.rewardedCallback?.Invoke(RewardedResult.complete);
			this.rewardedCallback = null;
		}

		public void onRewardedVideoClosed(bool finished)
		{
			this.rewardedCallback?.Invoke(RewardedResult.closed);
			this.rewardedCallback = null;
		}

		public AdManagerConfiguration configuration;

		public Action<RewardedResult> rewardedCallback;

		public List<string> disabledNetworks;
	}
}
