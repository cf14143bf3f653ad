using ElbeRix.Data;

namespace ElbeRix.Monetization
{
	public class AdDisplayer
	{
		/// <summary>
		/// The base version shows nothing and returns false. Subclasses decide the pacing.
		/// </summary>
		public virtual bool ShowInterstitial(AdProvider _adProvider, InterstitialParams p)
		{
			return default(bool);
		}

		public virtual void ShowRewarded(AdProvider _adProvider, RewardedParams p)
		{
		}

		public virtual void Initialize()
		{
		}
	}
}
