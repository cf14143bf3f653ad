// Stand-in for the Unity engine (Debug, LogType): writes to the console and keeps every message in Debug.logs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public partial class Debug
	{
		// Every message in order: plain for Log, prefixed "Warning: ", "Error: ", "Assert: ", "Exception: " for the others.
		public static readonly List<string> logs = new List<string>();
		public static bool isDebugBuild { get; set; } = true;
		public static bool developerConsoleVisible { get; set; }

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
		public static void Log(object message, Object context) => Write(LogType.Log, Str(message));
		public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
		public static void LogFormat(Object context, string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
		public static void LogFormat(LogType logType, LogOption logOptions, Object context, string format, params object[] args) => Write(logType, string.Format(format, args));
		public static void LogWarning(object message) => Write(LogType.Warning, Str(message));
		public static void LogWarning(object message, Object context) => Write(LogType.Warning, Str(message));
		public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
		public static void LogWarningFormat(Object context, string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
		public static void LogError(object message) => Write(LogType.Error, Str(message));
		public static void LogError(object message, Object context) => Write(LogType.Error, Str(message));
		public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
		public static void LogErrorFormat(Object context, string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
		public static void LogException(Exception exception) => Write(LogType.Exception, exception?.GetType().Name + ": " + exception?.Message, exception?.StackTrace ?? "");
		public static void LogException(Exception exception, Object context) => LogException(exception);
		public static void LogAssertion(object message) => Write(LogType.Assert, Str(message));
		public static void LogAssertion(object message, Object context) => Write(LogType.Assert, Str(message));
		public static void LogAssertionFormat(string format, params object[] args) => Write(LogType.Assert, string.Format(format, args));

		public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
		public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, Str(message)); }
		public static void Assert(bool condition, string message) { if (!condition) Write(LogType.Assert, message); }
		public static void Assert(bool condition, Object context) => Assert(condition);
		public static void Assert(bool condition, object message, Object context) => Assert(condition, message);
		public static void AssertFormat(bool condition, string format, params object[] args) { if (!condition) Write(LogType.Assert, string.Format(format, args)); }

		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
		public static void Break() { }
		public static void ClearDeveloperConsole() { }
	}

	public enum LogOption { None = 0, NoStacktrace = 1 }
}
