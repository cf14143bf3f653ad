// Stand-in for the Unity engine (Application and its enums): settable plain state; OpenURL and Quit are recorded, not performed;
// SetFocus is the host pausing (false) or resuming (true) the app.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

	public partial class Application
	{
		public static readonly List<string> openedURLs = new List<string>();
		public static string lastOpenedURL { get; private set; }
		public static bool quitRequested { get; set; }
		public static event Action<bool> focusChanged;

		public static string identifier { get; set; }
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static bool isPlaying => true;

		public static string persistentDataPath
		{
			get
			{
				string env = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				string dir = string.IsNullOrEmpty(env) ? Path.Combine(Path.GetTempPath(), "stickman-persistent") : env;
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		static Application() => Reset();

		internal static void Reset()
		{
			openedURLs.Clear(); lastOpenedURL = null; quitRequested = false;
			identifier = "com.stickman.game";
			focusChanged = null;
		}

		public static void OpenURL(string url) { openedURLs.Add(url); lastOpenedURL = url; }
		public static void Quit() => quitRequested = true;
		public static void SetFocus(bool focus) => focusChanged?.Invoke(focus);
	}
}
