using System;
using System.Collections;
using UnityEngine;

namespace ElbeRix.Data
{
	public class JSONManager : MonoBehaviour
	{
		public void Initialize()
		{
		}

		public void GetJSONDataFromWWW<T>(string _url, Action<T> _callbackAction, Action<JSONDataError> _errorCallback)
		{
		}

		/// <summary>
		/// This iterator runs only when started as a coroutine. The args carry the url, the data
		/// type and both callbacks.
		/// </summary>
		private IEnumerator GetData<T>(DataLoaderArgs<T> args)
		{
			return null;
		}

		public void SaveJSONToFile<T>(string path, T data, bool prettyPrint = false)
		{
		}

		public T LoadJSONFromFile<T>(string path)
		{
			return default(T);
		}

		public static JSONManager instance;

		public class DataLoaderArgs<T>
		{
			public string url;

			public Type dataType;

			public Action<T> callbackAction;

			public Action<JSONDataError> errorCallback;
		}
	}
}
