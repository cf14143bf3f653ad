using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BraneNor.CrossPromo
{
    public class CrossPromoManager : MonoBehaviour
    {
        public const string ftpStorageURL = "http://promo-storage.example/";
        /// <summary>
        /// The remote and local manager files share one name.
        /// </summary>
        public const string ftpCrossPromoBase = "cross-promo-manager.xml";
        public const string localCrossPromoManagerURL = "cross-promo-manager.xml";
        public const string localCrossPromoAppURL = "cross-promo-app.xml";
        public const string marketURLBase = "market://details?id=";

        /// <summary>
        /// Static, so these values are shared by every instance and outlive scene loads.
        /// </summary>
        public static int showRateLeft;
        public static CrossPromoApp currentCrossPromoApp;
        public static CrossPromoFtpManager currentCrossPromoFtpManager;
        public static FtpAppLink currentAppFtpLink;

        public CrossPromoCanvas crossPromoCanvas;
        /// <summary>
        /// Keeping the handle lets the coroutine be stopped with StopCoroutine.
        /// </summary>
        public Coroutine xmlReplicationCoroutine;
        public Coroutine appIconLoadCoroutine;
        public Sprite targetAppIconSprite;
        public Sprite targetAppInterstitialSprite;
        public bool automaticStart;

        public static string dataPath
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Unity calls this once before the first frame, and only if the component is enabled.
        /// </summary>
        private void Start()
        {
        }

        public void RunCrossPromo()
        {
        }

        public void SaveXML()
        {
        }

        public void LaunchNotification()
        {
        }

        private IEnumerator ReplicateCrossPromoPackage()
        {
            yield break;
        }

        public void LoadCrossPromoAppPackage()
        {
        }

        public bool LoadCrossPromoPackage()
        {
            return false;
        }

        private IEnumerator LoadAppIcon()
        {
            yield break;
        }
    }
}
