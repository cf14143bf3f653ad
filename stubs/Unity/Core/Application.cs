// Stand-in for the Unity engine (Application and its enums): settable plain state; OpenURL and Quit are recorded, not performed.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13,
		LinuxEditor = 16, WebGLPlayer = 17, WSAPlayerX86 = 18, WSAPlayerX64 = 19, WSAPlayerARM = 20, PS4 = 25, XboxOne = 27,
		tvOS = 31, Switch = 32, Lumin = 33, Stadia = 34, CloudRendering = 35, PS5 = 38, LinuxServer = 40, WindowsServer = 41, OSXServer = 42
	}
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9,
		English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Hungarian = 18, Hugarian = 18,
		Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27,
		Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36,
		Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42, Hindi = 43
	}
	public enum ApplicationInstallMode { Unknown = 0, Store = 1, DeveloperBuild = 2, Adhoc = 3, Enterprise = 4, Editor = 5 }
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

	public partial class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;
		public static event LogCallback logMessageReceivedThreaded;
		public static event Action quitting;
		public static event Func<bool> wantsToQuit;

		public static readonly List<string> openedURLs = new List<string>();
		public static string lastOpenedURL { get; private set; }
		public static bool quitRequested { get; set; }
		public static int quitExitCode { get; private set; }

		public static string identifier { get; set; }
		public static string version { get; set; }
		public static string productName { get; set; }
		public static string companyName { get; set; }
		public static string unityVersion { get; set; }
		public static string installerName { get; set; }
		public static string absoluteURL { get; set; }
		public static RuntimePlatform platform { get; set; }
		public static SystemLanguage systemLanguage { get; set; }
		public static NetworkReachability internetReachability { get; set; }
		public static ApplicationInstallMode installMode { get; set; }
		public static ThreadPriority backgroundLoadingPriority { get; set; }
		public static bool isPlaying { get; set; }
		public static bool isEditor { get; set; }
		public static bool isFocused { get; set; }
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; }

		static string s_Persistent, s_Data, s_Streaming, s_Cache;
		static string Dir(string name)
		{
			string d = Path.Combine(Path.GetTempPath(), name);
			Directory.CreateDirectory(d);
			return d;
		}
		public static string persistentDataPath
		{
			get
			{
				if (s_Persistent != null) return s_Persistent;
				string env = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (!string.IsNullOrEmpty(env)) { Directory.CreateDirectory(env); return env; }
				return Dir("stickman-persistent");
			}
			set => s_Persistent = value;
		}

		static Application() => Reset();

		internal static void Reset()
		{
			openedURLs.Clear(); lastOpenedURL = null; quitRequested = false; quitExitCode = 0;
			identifier = "com.stickman.game"; version = "1.0"; productName = "Stickman"; companyName = "Stickman";
			unityVersion = "2019.4.40f1"; installerName = "com.android.vending"; absoluteURL = "";
			platform = RuntimePlatform.Android; systemLanguage = SystemLanguage.English;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; installMode = ApplicationInstallMode.Store;
			backgroundLoadingPriority = ThreadPriority.Normal;
			isPlaying = true; isEditor = false; isFocused = true; runInBackground = false; targetFrameRate = -1;
			s_Persistent = s_Data = s_Streaming = s_Cache = null;
		}

		public static void OpenURL(string url) { openedURLs.Add(url); lastOpenedURL = url; }
		public static void Quit() => Quit(0);
		public static void Quit(int exitCode)
		{
			if (wantsToQuit != null) foreach (Func<bool> f in wantsToQuit.GetInvocationList()) if (!f()) return;
			quitRequested = true; quitExitCode = exitCode;
			quitting?.Invoke();
		}

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			logMessageReceived?.Invoke(condition, stackTrace, type);
			logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
		}
	}
}
