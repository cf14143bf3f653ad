// Stand-in for the Unity engine (Resources): assets are registered by path (Resources.Register), nothing is read from disk.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;
		public Object asset => m_Asset;
	}

	public partial class Resources
	{
		static readonly List<KeyValuePair<string, Object>> s_Assets = new List<KeyValuePair<string, Object>>();

		static string Norm(string path) => (path ?? "").Replace('\\', '/').Trim('/');

		// Registers an asset under a path (without extension, as Resources.Load takes it). A GameObject becomes a prefab (Frames.MakePrefab).
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject go) Frames.MakePrefab(go);
			s_Assets.Add(new KeyValuePair<string, Object>(Norm(path), asset));
		}
		internal static void Clear() => s_Assets.Clear();

		static IEnumerable<Object> At(string path, Type type)
		{
			string p = Norm(path);
			for (int i = s_Assets.Count - 1; i >= 0; i--)
				if (s_Assets[i].Key == p && s_Assets[i].Value && (type == null || type.IsInstanceOfType(s_Assets[i].Value))) yield return s_Assets[i].Value;
		}
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type systemTypeInstance) => At(path, systemTypeInstance).FirstOrDefault();
		// Everything at that path or inside that folder.
		public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).Cast<T>().ToArray();
		public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string p = Norm(path);
			return s_Assets.Where(a => (p.Length == 0 || a.Key == p || a.Key.StartsWith(p + "/")) && a.Value && systemTypeInstance.IsInstanceOfType(a.Value))
				.Select(a => a.Value).Distinct().ToArray();
		}
		public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
		public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
		public static ResourceRequest LoadAsync(string path, Type type)
		{
			var r = new ResourceRequest { m_Asset = Load(path, type) };
			r.Complete();
			return r;
		}
		public static T GetBuiltinResource<T>(string path) where T : Object => Load<T>(path);
		public static T[] FindObjectsOfTypeAll<T>() where T : Object => FindObjectsOfTypeAll(typeof(T)).Cast<T>().ToArray();
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			var list = Engine.FindObjects(type, true).ToList();
			foreach (var a in s_Assets) if (a.Value && type.IsInstanceOfType(a.Value) && !list.Contains(a.Value)) list.Add(a.Value);
			foreach (GameObject g in Engine.gameObjects.ToArray())
				if (!g.m_Destroyed && g.m_IsAsset)
				{
					if (type.IsInstanceOfType(g)) list.Add(g);
					foreach (Component c in g.m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
				}
			return list.ToArray();
		}
		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }
	}
}
