/*
 * Serializable container holding the list of ad manager units.
 */
using System;
using System.Collections.Generic;

namespace ElbeRix.Monetization
{
    [Serializable]
    public class SAdManagerController
    {
        public List<SAdManagerUnit> units;
    }
}
