/*
 * Serializable ad display settings, pairing an AdDisplayBehaviour with a list of string
 * parameters.
 */
using System;
using System.Collections.Generic;

namespace ElbeRix.Monetization
{
    [Serializable]
    public class SAdDisplayerConfiguration
    {
        public AdDisplayBehaviour behaviour;
        public List<string> parameters;
    }
}
