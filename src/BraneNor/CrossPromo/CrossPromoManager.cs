using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using ElbeRix.Common;
using UnityEngine;
using UnityEngine.Networking;

namespace BraneNor.CrossPromo
{
    public class CrossPromoManager : MonoBehaviour
    {
        /// <summary>
        /// The promo storage; a setting, so it can point at another host.
        /// </summary>
        public static string ftpStorageURL = "http://promo-storage.example/";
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
                return FUtils.DATA_PATH + "/";
            }
        }

        /// <summary>
        /// Unity calls this once before the first frame, and only if the component is enabled.
        /// </summary>
        private void Start()
        {
            if (automaticStart)
                RunCrossPromo();
        }

        public void RunCrossPromo()
        {
            xmlReplicationCoroutine = StartCoroutine(ReplicateCrossPromoPackage());
        }

        /// <summary>
        /// Writes the current manager file (the app links) to the data folder.
        /// </summary>
        public void SaveXML()
        {
            using (StreamWriter writer = new StreamWriter(dataPath + localCrossPromoManagerURL))
                new XmlSerializer(typeof(CrossPromoFtpManager)).Serialize(writer, currentCrossPromoFtpManager);
        }

        public void LaunchNotification()
        {
            CrossPromoLaunchPackage package = new CrossPromoLaunchPackage();
            package.app = currentCrossPromoApp;
            package.appIcon = targetAppIconSprite;
            package.interstitialSprite = targetAppInterstitialSprite;
            crossPromoCanvas.LaunchNotification(package);
        }

        /// <summary>
        /// Copies the manager file and this app's package file from the storage to the data folder,
        /// then loads the package (from the copies of an earlier run when the storage cannot be read).
        /// </summary>
        private IEnumerator ReplicateCrossPromoPackage()
        {
            UnityWebRequest request = UnityWebRequest.Get(ftpStorageURL + ftpCrossPromoBase);
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.Success)
            {
                using (StringReader reader = new StringReader(request.downloadHandler.text))
                    currentCrossPromoFtpManager = (CrossPromoFtpManager)new XmlSerializer(typeof(CrossPromoFtpManager)).Deserialize(reader);
                SaveXML();
                currentAppFtpLink = currentCrossPromoFtpManager.appsLinks.Find(link => link.appBundleID == FUtils.BUNDLE_ID);
                if (currentAppFtpLink != null)
                {
                    UnityWebRequest appRequest = UnityWebRequest.Get(ftpStorageURL + currentAppFtpLink.fullDirectory + localCrossPromoAppURL);
                    yield return appRequest.SendWebRequest();
                    if (appRequest.result == UnityWebRequest.Result.Success)
                        File.WriteAllText(dataPath + localCrossPromoAppURL, appRequest.downloadHandler.text);
                    appRequest.Dispose();
                }
            }
            request.Dispose();
            xmlReplicationCoroutine = null;
            LoadCrossPromoAppPackage();
        }

        /// <summary>
        /// Loads this app's package and counts down showRate; when it runs out the icon is loaded
        /// and the notification launched.
        /// </summary>
        public void LoadCrossPromoAppPackage()
        {
            if (!LoadCrossPromoPackage())
                return;
            showRateLeft--;
            if (showRateLeft <= 0)
            {
                showRateLeft = currentCrossPromoApp.showRate;
                appIconLoadCoroutine = StartCoroutine(LoadAppIcon());
            }
        }

        /// <summary>
        /// Reads the package file of the data folder and picks the entry of this app.
        /// </summary>
        public bool LoadCrossPromoPackage()
        {
            string path = dataPath + localCrossPromoAppURL;
            if (!File.Exists(path))
                return false;
            CrossPromoAppPackage package;
            using (StreamReader reader = new StreamReader(path))
                package = (CrossPromoAppPackage)new XmlSerializer(typeof(CrossPromoAppPackage)).Deserialize(reader);
            currentCrossPromoApp = package.apps.Find(app => app.bundleID == FUtils.BUNDLE_ID);
            return currentCrossPromoApp != null;
        }

        /// <summary>
        /// Loads the target app's icon from this app's storage folder, then launches the notification.
        /// </summary>
        private IEnumerator LoadAppIcon()
        {
            string directory = currentAppFtpLink != null ? currentAppFtpLink.fullDirectory : "";
            UnityWebRequest request = UnityWebRequest.Get(ftpStorageURL + directory + currentCrossPromoApp.iconLocalPath);
            yield return request.SendWebRequest();
            if (request.result == UnityWebRequest.Result.Success)
            {
                Texture2D texture = new Texture2D(2, 2);
                texture.LoadImage(request.downloadHandler.data);
                targetAppIconSprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100f);
            }
            request.Dispose();
            appIconLoadCoroutine = null;
            LaunchNotification();
        }
    }
}
