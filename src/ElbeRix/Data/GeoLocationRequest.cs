/*
 * Describes a geolocation lookup: an explicit IP or the caller's own, plus a result callback.
 */
using System;

namespace ElbeRix.Data
{
    public class GeoLocationRequest
    {
        public Action<GeoLocationInfo> callback;
        public bool useOwnIp;
        public string ip;
    }
}
