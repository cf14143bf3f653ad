/*
 * Serializable ad manager settings: bundle ID, Appodeal key, display configuration and GDPR
 * options, with the GDPR check off by default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ElbeRix.Monetization
{
    [Serializable]
    public class AdManagerConfiguration
    {
        public string bundleID;
        public string appodealKey;

        public SAdDisplayerConfiguration adDisplayerConfiguration;

        public bool checkGDPR = false;
        public List<string> GDPRCountries;
        public bool supportsDisabledDataCollection;
    }
}
