/*
 * Unity component base for ad providers; its three virtual methods all return false, the bool
 * default, until a subclass overrides them.
 */
using UnityEngine;

namespace ElbeRix.Monetization
{
	public class AdProvider : MonoBehaviour
	{
		public virtual bool Initialize(AdProviderInitParams initParams, AdManagerConfiguration _configuration)
		{
			return default(bool);
		}

		public virtual bool DisplayInterstitial(InterstitialParams interstitialParams)
		{
			return default(bool);
		}

		public virtual bool DisplayRewarded(RewardedParams rewardedParams)
		{
			return default(bool);
		}
	}
}
