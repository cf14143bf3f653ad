// Stand-in for Firebase Remote Config (Firebase.RemoteConfig): serves the defaults; a fetch reaches no server and succeeds with no values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
	public enum LastFetchStatus { Success, Failure, Pending }

	public partial class ConfigInfo
	{
		public DateTime FetchTime { get; internal set; } = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		public LastFetchStatus LastFetchStatus { get; internal set; } = LastFetchStatus.Pending;
	}

	public struct ConfigValue
	{
		readonly string m_Value;
		public ConfigValue(string value) { m_Value = value; }

		public long LongValue => long.TryParse(m_Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var l) ? l
			: double.TryParse(m_Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? (long)d : 0L;
	}

	public partial class FirebaseRemoteConfig
	{
		static FirebaseRemoteConfig s_Default;
		public static FirebaseRemoteConfig DefaultInstance => s_Default ??= new FirebaseRemoteConfig();

		readonly Dictionary<string, string> m_Defaults = new Dictionary<string, string>();
		bool m_Fetched;

		public ConfigInfo Info { get; } = new ConfigInfo();

		public Task SetDefaultsAsync(IDictionary<string, object> defaults)
		{
			foreach (var kv in defaults) m_Defaults[kv.Key] = kv.Value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : kv.Value?.ToString() ?? "";
			return Task.CompletedTask;
		}

		/// <summary>
		/// The cache expiration is ignored, and every call counts as a fresh successful fetch; the
		/// real FetchAsync reuses cached values younger than that expiration.
		/// </summary>
		public Task FetchAsync(TimeSpan cacheExpiration)
		{
			Info.FetchTime = DateTime.UtcNow;
			Info.LastFetchStatus = LastFetchStatus.Success;
			m_Fetched = true;
			return Task.CompletedTask;
		}

		public Task<bool> ActivateAsync()
		{
			bool fetched = m_Fetched;
			m_Fetched = false;
			return Task.FromResult(fetched);
		}

		public ConfigValue GetValue(string key) => new ConfigValue(key != null && m_Defaults.TryGetValue(key, out var def) ? def : "");
	}
}
