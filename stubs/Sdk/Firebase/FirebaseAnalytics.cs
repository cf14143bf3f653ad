// Stand-in for Firebase Analytics (Firebase.Analytics): the name of every logged event is recorded in FirebaseAnalytics.LoggedEvents; nothing is sent.
using System.Collections.Generic;

namespace Firebase.Analytics
{
	public partial class Parameter
	{
		/// <summary>
		/// Both arguments are dropped, so no parameter value is kept or logged.
		/// </summary>
		public Parameter(string parameterName, object parameterValue) { }
	}

	public static partial class FirebaseAnalytics
	{
		public static readonly List<string> LoggedEvents = new List<string>();
		public static List<string> LoggedEventNames { get { lock (LoggedEvents) return new List<string>(LoggedEvents); } }

		public static void LogEvent(string name) { lock (LoggedEvents) LoggedEvents.Add(name); }
		public static void LogEvent(string name, string parameterName, object parameterValue) => LogEvent(name);
		public static void LogEvent(string name, params Parameter[] parameters) => LogEvent(name);
		public static void ResetAnalyticsData() { lock (LoggedEvents) LoggedEvents.Clear(); }

		public const string EventPurchase = "purchase";
		public const string ParameterAdFormat = "ad_format";
		public const string ParameterAdSource = "ad_source";
		public const string ParameterAdUnitName = "ad_unit_name";
		public const string ParameterCurrency = "currency";
		public const string ParameterItemId = "item_id";
		public const string ParameterValue = "value";
	}
}
