/*
 * Serializable per-bundle entry: a bundle ID, an enabled flag and a local server configuration
 * path.
 */
using System;

namespace ElbeRix.Monetization
{
    [Serializable]
    public class SAdManagerUnit
    {
        public string bundleID;
        public bool unitIsEnabled;
        public string localServerConfigurationPath;
    }
}
