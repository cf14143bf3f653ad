using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace ElbeRix.Data
{
	public class IPManager : MonoBehaviour
	{
		public void GetGeoLocation(GeoLocationRequest request)
		{
			base.StartCoroutine(this.GetGeoLocationInfo(request));
		}

		/// <summary>
		/// This is an iterator, so it runs only when started with StartCoroutine. It asks the IP API
		/// about the own address (useOwnIp) or request.ip and calls back with the answer, or with
		/// null when the request or the parsing fails.
		/// </summary>
		private IEnumerator GetGeoLocationInfo(GeoLocationRequest request)
		{
			UnityWebRequest www = UnityWebRequest.Get(request.useOwnIp ? IPManager.IP_API_SERVER : (IPManager.IP_API_SERVER + "/" + request.ip));
			yield return www.SendWebRequest();
			GeoLocationInfo info = null;
			if (www.result == UnityWebRequest.Result.Success)
			{
				try
				{
					info = JsonUtility.FromJson<GeoLocationInfo>(www.downloadHandler.text);
				}
				catch (System.Exception)
				{
				}
			}
			www.Dispose();
			request.callback?.Invoke(info);
		}

		public void Initialize()
		{
			IPManager.instance = this;
		}

		public static IPManager instance;

		/// <summary>
		/// The IP API; a setting, so it can point at another host.
		/// </summary>
		public static string IP_API_SERVER = "http://ip-api.com/json";
	}
}
