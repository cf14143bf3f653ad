/*
 * Serializable data for one cross-promotion entry, read from XML and chosen by matching bundleID
 * against the running app.
 */
using System.Collections.Generic;

namespace BraneNor.CrossPromo
{
    [System.Serializable]
    public class CrossPromoApp
    {
        public string bundleID;
        public string targetAppBundleID;
        public string iconLocalPath;
        public string name;
        public string developer;
        public string description;
        /// <summary>
        /// Number of package loads counted down between notifications; when the count reaches zero,
        /// it resets to this value.
        /// </summary>
        public int showRate;
        public CrossPromoType crossPromoType;
        public CrossPromoOrientation crossPromoOrientation;
        public float closeDelay;
        public List<CrossPromoAttribute> crossPromoAttributes;
    }
}
