using System.Collections.Generic;
using UnityEngine;

namespace BraneNor.CrossPromo
{
    /// <summary>
    /// As a MonoBehaviour it must sit on a GameObject and is created by Unity, not with new.
    /// </summary>
    public class CrossPromoCanvas : MonoBehaviour
    {
        public CrossPromoManager manager;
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

        private CrossPromoVideoTarget currentVideoTarget;
        private CrossPromoInterstitialTarget currentInterstitialTarget;
        /// <summary>
        /// Keyed by AudioSource, so it holds at most one entry per source.
        /// </summary>
        private Dictionary<AudioSource, float> mutedAudioSources;

        public void CloseNotification()
        {
        }

        public void OpenNotification()
        {
        }

        public void LaunchNotification(CrossPromoLaunchPackage _package)
        {
        }

        public void LaunchVideoNotification()
        {
        }

        public void UnmuteSounds()
        {
        }

        public void MuteSounds(AudioSource[] exceptions)
        {
        }

        public void LaunchInterstitialNotification()
        {
        }

        public void FadeNotification(bool active, GameObject target)
        {
        }

        public void OpenURI(string url)
        {
        }
    }
}
