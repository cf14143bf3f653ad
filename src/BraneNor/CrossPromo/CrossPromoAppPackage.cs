/*
 * Serializable container whose only field is a list of CrossPromoApp entries.
 */
using System;
using System.Collections.Generic;

namespace BraneNor.CrossPromo
{
    [Serializable]
    public class CrossPromoAppPackage
    {
        public List<CrossPromoApp> apps;
    }
}
