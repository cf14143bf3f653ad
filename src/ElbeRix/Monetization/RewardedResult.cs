/*
 * Outcomes passed to a rewarded-ad callback: error, complete, failed or closed.
 */
namespace ElbeRix.Monetization
{
    public enum RewardedResult
    {
        error,
        complete,
        failed,
        closed,
    }
}
