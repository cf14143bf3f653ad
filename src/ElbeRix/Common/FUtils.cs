using System.IO;
using UnityEngine;

namespace ElbeRix.Common
{
	public class FUtils : MonoBehaviour
	{
		/// <summary>
		/// The app's persistent data folder.
		/// </summary>
		public static string DATA_PATH
		{
			get
			{
				return Application.persistentDataPath;
			}
		}

		/// <summary>
		/// The app identifier (bundle id).
		/// </summary>
		public static string BUNDLE_ID
		{
			get
			{
				return Application.identifier;
			}
		}

		public void Initialize()
		{
			FUtils.instance = this;
		}

		public bool FileExists(string path)
		{
			return File.Exists(path);
		}

		public static FUtils instance;

		/// <summary>
		/// The game-data server; a setting, so it can point at another host.
		/// </summary>
		public static string SERVER_URL = "http://game-data.example/";
	}
}
