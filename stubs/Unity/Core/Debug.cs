// Stand-in for the Unity engine (Debug, LogType): writes to the console and keeps every message in Debug.logs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public partial class Debug
	{
		public static readonly List<string> logs = new List<string>();

		static readonly object s_Lock = new object();
		internal static void Write(LogType type, string message, string stackTrace = "")
		{
			string prefix = type switch { LogType.Warning => "Warning: ", LogType.Error => "Error: ", LogType.Assert => "Assert: ", LogType.Exception => "Exception: ", _ => "" };
			lock (s_Lock) logs.Add(prefix + message);
			Console.WriteLine(prefix + message);
			Application.RaiseLog(message, stackTrace, type);
		}
		static string Str(object message) => message == null ? "Null" : message.ToString();

		public static void Log(object message) => Write(LogType.Log, Str(message));
		public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
		public static void LogWarning(object message) => Write(LogType.Warning, Str(message));
		public static void LogError(object message) => Write(LogType.Error, Str(message));
		public static void LogException(Exception exception) => Write(LogType.Exception, exception?.GetType().Name + ": " + exception?.Message, exception?.StackTrace ?? "");
		public static void LogException(Exception exception, Object context) => LogException(exception);
	}
}
