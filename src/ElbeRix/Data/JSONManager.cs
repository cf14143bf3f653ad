/*
 * Reads objects from JSON at a URL or in a file and writes them back, using Unity's JsonUtility.
 * GetJSONDataFromWWW packs its arguments into a DataLoaderArgs and runs GetData as a coroutine on
 * this component, so the result comes back later through exactly one of two callbacks. The file
 * methods run at once. Initialize stores the component in the static instance.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace ElbeRix.Data
{
	public class JSONManager : MonoBehaviour
	{
		public void Initialize()
		{
			JSONManager.instance = this;
		}

		public void GetJSONDataFromWWW<T>(string _url, Action<T> _callbackAction, Action<JSONDataError> _errorCallback)
		{
			base.StartCoroutine(this.GetData<T>(new JSONManager.DataLoaderArgs<T>
			{
				url = _url,
				dataType = typeof(T),
				callbackAction = _callbackAction,
				errorCallback = _errorCallback
			}));
		}

		/// <summary>
		/// This iterator runs only when started as a coroutine. The args carry the url, the data
		/// type and both callbacks.
		/// </summary>
		private IEnumerator GetData<T>(DataLoaderArgs<T> args)
		{
			UnityWebRequest request = UnityWebRequest.Get(args.url);
			yield return request.SendWebRequest();
			T data = default(T);
			// A failed request and a parse exception both end with loaded false, so the caller
			// gets a JSONDataLoadError with no detail either way.
			bool loaded = request.result == UnityWebRequest.Result.Success;
			if (loaded)
			{
				try
				{
					data = JsonUtility.FromJson<T>(request.downloadHandler.text);
				}
				catch (Exception)
				{
					loaded = false;
				}
			}
			request.Dispose();
			if (!loaded)
			{
				args.errorCallback?.Invoke(new JSONDataLoadError());
			}
			else
			{
				args.callbackAction?.Invoke(data);
			}
		}

		public void SaveJSONToFile<T>(string path, T data, bool prettyPrint = false)
		{
			// The directory comes from the full path, so a relative path also works, and it is
			// created first so that writing into a new folder does not fail.
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllText(path, JsonUtility.ToJson(data, prettyPrint));
		}

		public T LoadJSONFromFile<T>(string path)
		{
			return JsonUtility.FromJson<T>(File.ReadAllText(path));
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
