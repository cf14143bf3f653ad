// Stand-in for the Unity engine (Resources): assets are registered by path (Resources.Register), nothing is read from disk.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{

	public partial class Resources
	{
		static readonly List<KeyValuePair<string, Object>> s_Assets = new List<KeyValuePair<string, Object>>();

		static string Norm(string path) => (path ?? "").Replace('\\', '/').Trim('/');
		internal static void Clear() => s_Assets.Clear();

		static IEnumerable<Object> At(string path, Type type)
		{
			string p = Norm(path);
			for (int i = s_Assets.Count - 1; i >= 0; i--)
				if (s_Assets[i].Key == p && s_Assets[i].Value && (type == null || type.IsInstanceOfType(s_Assets[i].Value))) yield return s_Assets[i].Value;
		}
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path, Type systemTypeInstance) => At(path, systemTypeInstance).FirstOrDefault();
	}
}
