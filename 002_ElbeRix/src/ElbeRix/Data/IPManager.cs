using System.Collections;
using UnityEngine;

namespace ElbeRix.Data
{
	public class IPManager : MonoBehaviour
	{
		public void GetGeoLocation(GeoLocationRequest request)
		{
		}

		/// <summary>
		/// This is an iterator, so it runs only when started with StartCoroutine.
		/// </summary>
		private IEnumerator GetGeoLocationInfo(GeoLocationRequest request)
		{
			return null;
		}

		public void Initialize()
		{
		}

		public static IPManager instance;

		public const string IP_API_SERVER = "http://ip-api.com/json";
	}
}
