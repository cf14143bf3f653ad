/*
 * States of the ad manager: none, active, or blocked or restricted under GDPR.
 */
namespace ElbeRix.Monetization
{
    public enum AdManagerState
    {
        none,
        active,
        blockedByGDPR,
        restrictedByGDPR
    }
}
