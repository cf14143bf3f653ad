// Stand-in for Firebase Analytics (Firebase.Analytics): every logged event is recorded in FirebaseAnalytics.LoggedEvents; nothing is sent.
using System;
using System.Collections.Generic;

namespace Firebase.Analytics
{
	public partial class Parameter
	{
		public string Name { get; }
		public object Value { get; }

		public Parameter(string parameterName, string parameterValue) { Name = parameterName; Value = parameterValue; }
		public Parameter(string parameterName, long parameterValue) { Name = parameterName; Value = parameterValue; }
		public Parameter(string parameterName, double parameterValue) { Name = parameterName; Value = parameterValue; }

		public override string ToString() => Name + "=" + Value;
	}

	public partial class LoggedEvent
	{
		public string Name;
		public List<Parameter> Parameters = new List<Parameter>();

		public override string ToString() => Name + "(" + string.Join(", ", Parameters) + ")";
	}

	public static partial class FirebaseAnalytics
	{
		public static readonly List<LoggedEvent> LoggedEvents = new List<LoggedEvent>();
		public static readonly Dictionary<string, string> UserProperties = new Dictionary<string, string>();
		public static string UserId { get; private set; }

		public static List<string> LoggedEventNames
		{
			get
			{
				var names = new List<string>();
				foreach (var e in LoggedEvents) names.Add(e.Name);
				return names;
			}
		}

		public static void LogEvent(string name) => Record(name);
		public static void LogEvent(string name, string parameterName, string parameterValue) => Record(name, new Parameter(parameterName, parameterValue));
		public static void LogEvent(string name, string parameterName, double parameterValue) => Record(name, new Parameter(parameterName, parameterValue));
		public static void LogEvent(string name, params Parameter[] parameters) => Record(name, parameters);

		static void Record(string name, params Parameter[] parameters)
		{
			var e = new LoggedEvent { Name = name };
			if (parameters != null) foreach (var p in parameters) if (p != null) e.Parameters.Add(p);
			lock (LoggedEvents) LoggedEvents.Add(e);
		}
		public static void ResetAnalyticsData() { lock (LoggedEvents) LoggedEvents.Clear(); UserProperties.Clear(); UserId = null; }
		public const string EventPurchase = "purchase";
		public const string ParameterAdFormat = "ad_format";
		public const string ParameterAdSource = "ad_source";
		public const string ParameterAdUnitName = "ad_unit_name";
		public const string ParameterCurrency = "currency";
		public const string ParameterItemId = "item_id";
		public const string ParameterValue = "value";
	}
}
