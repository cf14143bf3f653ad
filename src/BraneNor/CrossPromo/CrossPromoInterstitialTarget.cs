/*
 * Serializable set of UI references for an interstitial: a main image, an icon image, app and
 * developer name texts, close and open buttons, and a root GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace BraneNor.CrossPromo
{
    [Serializable]
    public class CrossPromoInterstitialTarget
    {
        public Image interstitialImage;

        public Image appIconImage;

        public Text appNameText;

        public Text developerNameText;

        public Button closeButton;

        public Button openButton;

        public GameObject notificationRootGameObject;
    }
}
