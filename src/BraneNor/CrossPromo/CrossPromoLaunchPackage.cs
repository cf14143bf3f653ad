/*
 * Bundles one CrossPromoApp with its icon and interstitial sprites; it is not marked Serializable.
 */
using UnityEngine;

namespace BraneNor.CrossPromo
{
    public class CrossPromoLaunchPackage
    {
        public CrossPromoApp app;

        public Sprite appIcon;

        public Sprite interstitialSprite;
    }
}
