// Stand-in for the Unity engine (Debug): writes to the console and keeps every message in Debug.logs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Debug
	{
		public static readonly List<string> logs = new List<string>();

		static void Write(string prefix, object message)
		{
			string text = prefix + (message ?? "Null");
			lock (logs) logs.Add(text);
			Console.WriteLine(text);
		}

		public static void Log(object message) => Write("", message);
		public static void LogFormat(string format, params object[] args) => Write("", string.Format(format, args));
		public static void LogWarning(object message) => Write("Warning: ", message);
		public static void LogError(object message) => Write("Error: ", message);
		/// <summary>
		/// Keeps only the exception's type name and message, while Unity's LogException also logs
		/// its stack trace.
		/// </summary>
		public static void LogException(Exception exception) => Write("Exception: ", exception?.GetType().Name + ": " + exception?.Message);
	}
}
