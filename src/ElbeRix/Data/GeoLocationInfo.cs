using UnityEngine;

namespace ElbeRix.Data
{
    /// <summary>
    /// Plain holder for lookup results. Every field is a string, latitude and longitude included,
    /// and any field left unset stays null.
    /// </summary>
    public class GeoLocationInfo
    {
        /// <summary>
        /// Check if the IP is valid
        /// </summary>
        public string status;
        /// <summary>
        /// Get country name
        /// </summary>
        public string country;
        /// <summary>
        /// Get country two-letter code
        /// </summary>
        public string countryCode;
        /// <summary>
        /// Get region/state code
        /// </summary>
        public string region;
        /// <summary>
        /// Get region/state name
        /// </summary>
        public string regionName;
        /// <summary>
        /// Get city name
        /// </summary>
        public string city;
        /// <summary>
        /// Get zip/postal code
        /// </summary>
        public string zip;
        /// <summary>
        /// Get latitude
        /// </summary>
        public string lat;
        /// <summary>
        /// Get longitude
        /// </summary>
        public string lon;
        /// <summary>
        /// Get timezone
        /// </summary>
        public string timezone;
        /// <summary>
        /// Get ISP name
        /// </summary>
        public string isp;
        /// <summary>
        /// Get name
        /// </summary>
        public string org;
        /// <summary>
        /// Get AS number and name, separated by space
        /// </summary>
        public string asName;
        /// <summary>
        /// Get IP being queried
        /// </summary>
        public string query;
    }
}
