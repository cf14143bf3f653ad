// Stand-in for the Unity engine (PlayerPrefs): kept in a JSON file (env PLAYERPREFS_FILE, else <temp>/stickman-playerprefs.json),
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public partial class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}
		static Store s_Store;

		static string filePath
		{
			get
			{
				string env = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				return string.IsNullOrEmpty(env) ? Path.Combine(Path.GetTempPath(), "stickman-playerprefs.json") : env;
			}
		}

		static Store Data
		{
			get
			{
				if (s_Store != null) return s_Store;
				try { s_Store = File.Exists(filePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(filePath)) : null; }
				catch (JsonException e) { Debug.LogWarning("PlayerPrefs: could not read " + filePath + ": " + e.Message); }
				return s_Store ??= new Store();
			}
		}
		static void Write() => File.WriteAllText(filePath, JsonSerializer.Serialize(Data));

		/// <summary>
		/// Each setter rewrites the whole file at once, whereas Unity keeps changes in memory until
		/// Save or application quit.
		/// </summary>
		public static void SetInt(string key, int value) { Data.strings.Remove(key); Data.ints[key] = value; Write(); }
		public static void SetString(string key, string value) { Data.ints.Remove(key); Data.strings[key] = value ?? ""; Write(); }
		public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out string v) ? v : defaultValue;
		public static bool HasKey(string key) => Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key);
		public static void DeleteAll() { s_Store = new Store(); Write(); }
		public static void Save() => Write();
		public static void Reload() => s_Store = null;
	}
}
