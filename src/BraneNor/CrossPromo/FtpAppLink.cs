/*
 * Serializable pair of strings: an app bundle ID and a full directory.
 */
using System;

namespace BraneNor.CrossPromo
{
    [Serializable]
    public class FtpAppLink
    {
        public string appBundleID;

        public string fullDirectory;
    }
}
