/*
 * Shows a cross-promotion notification on one of four prepared layouts (video or interstitial,
 * each horizontal or vertical), chosen from the app in the launch package. LaunchNotification
 * picks the kind from the app's promo type. The launch method then fills in the icon, name and
 * developer, rebinds the close and open buttons, mutes scene audio and fades the root in.
 * CloseNotification restores the saved volumes, stops the video, fades out whichever target was
 * shown and clears both current targets. OpenNotification reads package, so a launch must come
 * first.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace BraneNor.CrossPromo
{
    /// <summary>
    /// As a MonoBehaviour it must sit on a GameObject and is created by Unity, not with new.
    /// </summary>
    public class CrossPromoCanvas : MonoBehaviour
    {
        public CrossPromoManager manager;
        /// <summary>
        /// Replaced on each LaunchNotification call; OpenNotification builds its store link from
        /// the bundle ID of this package's app.
        /// </summary>
        public CrossPromoLaunchPackage package;
        /// <summary>
        /// Header only groups fields in the inspector and changes nothing at run time.
        /// </summary>
        [Header("Video Targets")]
        public CrossPromoVideoTarget horizontalVideoTarget;
        public CrossPromoVideoTarget verticalVideoTarget;
        [Header("Interstitial Targets")]
        public CrossPromoInterstitialTarget horizontalInterstitialTarget;
        public CrossPromoInterstitialTarget verticalInterstitialTarget;
        [Header("Mute Exceptions")]
        public AudioSource[] muteExceptions;

        /// <summary>
        /// Set by a launch and cleared by CloseNotification; null means no notification of that
        /// kind is showing.
        /// </summary>
        private CrossPromoVideoTarget currentVideoTarget;
        private CrossPromoInterstitialTarget currentInterstitialTarget;
        /// <summary>
        /// Keyed by AudioSource, so it holds at most one entry per source.
        /// </summary>
        private Dictionary<AudioSource, float> mutedAudioSources;

        public void CloseNotification()
        {
            UnmuteSounds();
            // Both targets are checked because a video launch followed by an interstitial launch,
            // with no close between them, leaves both set.
            if (currentVideoTarget != null)
            {
                currentVideoTarget.videoPlayer.Stop();
                FadeNotification(false, currentVideoTarget.notificationRootGameObject);
            }
            if (currentInterstitialTarget != null)
                FadeNotification(false, currentInterstitialTarget.notificationRootGameObject);
            currentVideoTarget = null;
            currentInterstitialTarget = null;
        }

        /// <summary>
        /// Opens the market page of the promoted app.
        /// </summary>
        public void OpenNotification()
        {
            OpenURI(CrossPromoManager.marketURLBase + package.app.targetAppBundleID);
        }

        public void LaunchNotification(CrossPromoLaunchPackage _package)
        {
            package = _package;
            // Any promo type other than video takes the interstitial path.
            if (package.app.crossPromoType == CrossPromoType.video)
                LaunchVideoNotification();
            else
                LaunchInterstitialNotification();
        }

        public void LaunchVideoNotification()
        {
            // Any orientation other than horizontal falls to the vertical target.
            currentVideoTarget = package.app.crossPromoOrientation == CrossPromoOrientation.horizontal ? horizontalVideoTarget : verticalVideoTarget;
            currentVideoTarget.appIconImage.sprite = package.appIcon;
            currentVideoTarget.appNameText.text = package.app.name;
            currentVideoTarget.developerNameText.text = package.app.developer;
            // Removing before adding keeps exactly one listener when the same target is launched
            // again; otherwise each launch would add another CloseNotification call per click.
            currentVideoTarget.closeButton.onClick.RemoveListener(CloseNotification);
            currentVideoTarget.closeButton.onClick.AddListener(CloseNotification);
            currentVideoTarget.openButton.onClick.RemoveListener(OpenNotification);
            currentVideoTarget.openButton.onClick.AddListener(OpenNotification);
            // Volumes are saved before the notification appears, so CloseNotification's
            // UnmuteSounds can restore them.
            MuteSounds(muteExceptions);
            FadeNotification(true, currentVideoTarget.notificationRootGameObject);
            currentVideoTarget.videoPlayer.Play();
        }

        /// <summary>
        /// Gives back the volume each muted source had.
        /// </summary>
        public void UnmuteSounds()
        {
            // Stays null until the first MuteSounds call, so closing before any launch restores
            // nothing.
            if (mutedAudioSources == null)
                return;
            foreach (KeyValuePair<AudioSource, float> muted in mutedAudioSources)
            {
                // A source destroyed since muting compares equal to null under Unity's object
                // equality, so it is skipped.
                if (muted.Key != null)
                    muted.Key.volume = muted.Value;
            }
            // Clearing the saved volumes lets the next MuteSounds record them afresh.
            mutedAudioSources.Clear();
        }

        /// <summary>
        /// Silences every playing source of the scene except the exceptions, keeping their volume.
        /// </summary>
        public void MuteSounds(AudioSource[] exceptions)
        {
            if (mutedAudioSources == null)
                mutedAudioSources = new Dictionary<AudioSource, float>();
            foreach (AudioSource source in FindObjectsOfType<AudioSource>())
            {
                // A source already recorded keeps its first saved volume. For example, a source at
                // 0.8 is saved as 0.8; a second mute without an unmute would otherwise save 0, and
                // unmuting would leave it silent.
                if (mutedAudioSources.ContainsKey(source) || (exceptions != null && System.Array.IndexOf(exceptions, source) >= 0))
                    continue;
                mutedAudioSources.Add(source, source.volume);
                source.volume = 0f;
            }
        }

        public void LaunchInterstitialNotification()
        {
            currentInterstitialTarget = package.app.crossPromoOrientation == CrossPromoOrientation.horizontal ? horizontalInterstitialTarget : verticalInterstitialTarget;
            currentInterstitialTarget.interstitialImage.sprite = package.interstitialSprite;
            currentInterstitialTarget.appIconImage.sprite = package.appIcon;
            currentInterstitialTarget.appNameText.text = package.app.name;
            currentInterstitialTarget.developerNameText.text = package.app.developer;
            currentInterstitialTarget.closeButton.onClick.RemoveListener(CloseNotification);
            currentInterstitialTarget.closeButton.onClick.AddListener(CloseNotification);
            currentInterstitialTarget.openButton.onClick.RemoveListener(OpenNotification);
            currentInterstitialTarget.openButton.onClick.AddListener(OpenNotification);
            MuteSounds(muteExceptions);
            FadeNotification(true, currentInterstitialTarget.notificationRootGameObject);
        }

        /// <summary>
        /// Shows (fading its CanvasGroup in, when it has one) or hides the notification root.
        /// </summary>
        public void FadeNotification(bool active, GameObject target)
        {
            CanvasGroup group = target.GetComponent<CanvasGroup>();
            if (active)
            {
                target.SetActive(true);
                if (group != null)
                {
                    // Alpha is reset to 0 so the fade always starts from invisible, even if an
                    // earlier fade-out was left part way.
                    group.alpha = 0f;
                    // SetUpdate(true) runs the tween on unscaled time, so it still plays while
                    // Time.timeScale is 0.
                    group.DOFade(1f, 0.3f).SetUpdate(true);
                }
            }
            else if (group != null)
                group.DOFade(0f, 0.3f).SetUpdate(true).OnComplete(() => target.SetActive(false));
            else
                target.SetActive(false);
        }

        public void OpenURI(string url)
        {
            Application.OpenURL(url);
        }
    }
}
