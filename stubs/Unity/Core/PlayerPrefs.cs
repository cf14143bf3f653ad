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
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}
		static Store s_Store;
		static readonly object s_Lock = new object();

		public static string filePath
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
				Store s = null;
				try { if (File.Exists(filePath)) s = JsonSerializer.Deserialize<Store>(File.ReadAllText(filePath)); }
				catch (Exception e) when (e is JsonException || e is IOException) { Debug.LogWarning("PlayerPrefs: could not read " + filePath + ": " + e.Message); }
				s_Store = s ?? new Store();
				s_Store.ints ??= new Dictionary<string, int>();
				s_Store.floats ??= new Dictionary<string, float>();
				s_Store.strings ??= new Dictionary<string, string>();
				return s_Store;
			}
		}
		static void Write()
		{
			string path = filePath;
			string dir = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			string tmp = path + ".tmp";
			File.WriteAllText(tmp, JsonSerializer.Serialize(Data));
			File.Move(tmp, path, true);
		}
		static void Remove(string key) { Data.ints.Remove(key); Data.floats.Remove(key); Data.strings.Remove(key); }

		public static void SetInt(string key, int value) { lock (s_Lock) { Remove(key); Data.ints[key] = value; Write(); } }
		public static void SetString(string key, string value) { lock (s_Lock) { Remove(key); Data.strings[key] = value ?? ""; Write(); } }
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) { lock (s_Lock) return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) { lock (s_Lock) return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }
		public static bool HasKey(string key) { lock (s_Lock) return Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key); }
		public static void DeleteAll() { lock (s_Lock) { s_Store = new Store(); Write(); } }
		public static void Save() { lock (s_Lock) Write(); }
		public static void Reload() { lock (s_Lock) { s_Store = null; _ = Data; } }
	}
}
