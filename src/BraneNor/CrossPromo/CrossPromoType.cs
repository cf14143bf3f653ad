/*
 * Two promo kinds; interstitial is value 0 and so the default.
 */
namespace BraneNor.CrossPromo
{
    public enum CrossPromoType
    {
        interstitial,
        video
    }
}
