/*
 * Serializable set of UI references for a video promo: a VideoPlayer, the RectTransform it renders
 * into, an icon image, app and developer name texts, close and open buttons, and a root
 * GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

namespace BraneNor.CrossPromo
{
    [Serializable]
    public class CrossPromoVideoTarget
    {
        public VideoPlayer videoPlayer;

        public Image appIconImage;

        public Text appNameText;

        public Text developerNameText;

        public Button closeButton;

        public Button openButton;

        public GameObject notificationRootGameObject;

        public RectTransform videoRenderer;
    }
}
