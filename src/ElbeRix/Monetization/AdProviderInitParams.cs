/*
 * Parameters handed to an ad provider at initialisation; it carries only a consent flag.
 */
namespace ElbeRix.Monetization
{
    public class AdProviderInitParams
    {
        public bool consentValue;
    }
}
