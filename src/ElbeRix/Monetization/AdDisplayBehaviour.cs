/*
 * Chooses whether ad display is driven by time or by request.
 */
namespace ElbeRix.Monetization
{
    public enum AdDisplayBehaviour
    {
        time_based,
        request_based,
    }
}
