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
		}

		public override bool ShowInterstitial(AdProvider _adProvider, InterstitialParams p)
		{
			bool result = default(bool);
			return result;
		}

		public override void ShowRewarded(AdProvider _adProvider, RewardedParams p)
		{
		}

		public const string MAX_THRESHOLD_PARAM_NAME = "maxThreshold";

		public int maxThreshold;

		public int currentThreshold;
	}
}
