using UnityEngine;

namespace ElbeRix.Common
{
	public class FUtils : MonoBehaviour
	{
		/// <summary>
		/// Both static getters return null, so callers building paths must handle null.
		/// </summary>
		public static string DATA_PATH
		{
			get
			{
				return null;
			}
		}

		public static string BUNDLE_ID
		{
			get
			{
				return null;
			}
		}

		public void Initialize()
		{
		}

		public bool FileExists(string path)
		{
			return default(bool);
		}

		public static FUtils instance;

		public const string SERVER_URL = "http://game-data.example/";
	}
}
