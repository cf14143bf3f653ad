/*
 * Parameters for a rewarded ad: a placement name and a callback that receives a RewardedResult.
 */
using System;

namespace ElbeRix.Monetization
{
    public class RewardedParams
    {
        public string placement;
        public Action<RewardedResult> callback;
    }
}
