/*
 * Serializable container whose only field is a list of FtpAppLink entries.
 */
using System;
using System.Collections.Generic;

namespace BraneNor.CrossPromo
{
    [Serializable]
    public class CrossPromoFtpManager
    {
        public List<FtpAppLink> appsLinks;
    }
}
