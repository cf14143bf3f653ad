// Stand-in for Firebase Remote Config (Firebase.RemoteConfig): serves the defaults; a fetch reaches no server and succeeds with only the values a test gave.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
	public enum LastFetchStatus { Success, Failure, Pending }
	public enum FetchFailureReason { Invalid, Throttled, Error }
	public enum ValueSource { StaticValue, RemoteValue, DefaultValue }

	public partial class ConfigInfo
	{
		public DateTime FetchTime { get; internal set; } = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		public LastFetchStatus LastFetchStatus { get; internal set; } = LastFetchStatus.Pending;
		public FetchFailureReason LastFetchFailureReason { get; internal set; } = FetchFailureReason.Invalid;
	}

	public struct ConfigValue
	{
		readonly string m_Value;

		public ConfigValue(string value, ValueSource source)
		{
			m_Value = value ?? "";
			Source = source;
		}

		public ValueSource Source { get; }
		public string StringValue => m_Value ?? "";

		public long LongValue
		{
			get
			{
				if (long.TryParse(StringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out var l)) return l;
				return (long)DoubleValue;
			}
		}

		public double DoubleValue
			=> double.TryParse(StringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0.0;
	}

	public partial class FirebaseRemoteConfig
	{
		static FirebaseRemoteConfig s_Default;

		public static FirebaseRemoteConfig DefaultInstance => s_Default ?? (s_Default = new FirebaseRemoteConfig());

		readonly Dictionary<string, string> m_Defaults = new Dictionary<string, string>();
		readonly Dictionary<string, string> m_Server = new Dictionary<string, string>();
		Dictionary<string, string> m_Fetched;
		readonly Dictionary<string, string> m_Active = new Dictionary<string, string>();
		bool m_FetchSucceeds = true;

		public ConfigInfo Info { get; } = new ConfigInfo();

		public Task SetDefaultsAsync(IDictionary<string, object> defaults)
		{
			if (defaults != null)
				foreach (var kv in defaults) m_Defaults[kv.Key] = ToText(kv.Value);
			return Task.CompletedTask;
		}

		public Task FetchAsync(TimeSpan cacheExpiration)
		{
			Info.FetchTime = DateTime.UtcNow;
			if (m_FetchSucceeds)
			{
				m_Fetched = new Dictionary<string, string>(m_Server);
				Info.LastFetchStatus = LastFetchStatus.Success;
			}
			else
			{
				Info.LastFetchStatus = LastFetchStatus.Failure;
				Info.LastFetchFailureReason = FetchFailureReason.Error;
			}
			return Task.CompletedTask;
		}

		public Task<bool> ActivateAsync()
		{
			if (m_Fetched == null) return Task.FromResult(false);
			m_Active.Clear();
			foreach (var kv in m_Fetched) m_Active[kv.Key] = kv.Value;
			m_Fetched = null;
			return Task.FromResult(true);
		}

		public ConfigValue GetValue(string key)
		{
			if (key != null && m_Active.TryGetValue(key, out var remote)) return new ConfigValue(remote, ValueSource.RemoteValue);
			if (key != null && m_Defaults.TryGetValue(key, out var def)) return new ConfigValue(def, ValueSource.DefaultValue);
			return new ConfigValue("", ValueSource.StaticValue);
		}

		public static void Reset() => s_Default = null;

		static string ToText(object value)
		{
			switch (value)
			{
				case null: return "";
				case bool b: return b ? "true" : "false";
				case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
				default: return value.ToString();
			}
		}
	}
}
