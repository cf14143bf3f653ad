// Stand-in for the Unity engine (SceneManager, Scene, AsyncOperation): scenes are built by registered builder actions; no asset loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public partial class AsyncOperation : YieldInstruction
	{
		Action<AsyncOperation> m_Completed;
		internal bool m_IsDone;
		internal float m_Progress;
		Func<bool> m_DoneWhen;
		public bool isDone { get { if (!m_IsDone && m_DoneWhen != null && m_DoneWhen()) Complete(); return m_IsDone; } }
		public bool allowSceneActivation { get; set; } = true;
		internal void Complete()
		{
			if (m_IsDone) return;
			m_DoneWhen = null;
			m_IsDone = true; m_Progress = 1f;
			var c = m_Completed; m_Completed = null;
			c?.Invoke(this);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public partial struct Scene : IEquatable<Scene>
	{
		readonly int m_Handle;
		internal Scene(int handle) { m_Handle = handle; }
		SceneManager.SceneData Data => SceneManager.s_Scenes.TryGetValue(m_Handle, out var d) ? d : null;
		public string name { get => Data?.name; set { if (Data != null) Data.name = value; } }
		public bool Equals(Scene other) => m_Handle == other.m_Handle;
		public override bool Equals(object other) => other is Scene s && Equals(s);
		public override int GetHashCode() => m_Handle;
		public override string ToString() => name ?? "";
	}

	public partial class SceneManager
	{
		internal sealed class SceneData { public int handle; public string name; public int buildIndex = -1; public bool loaded = true; }
		internal static readonly Dictionary<int, SceneData> s_Scenes = new Dictionary<int, SceneData>();
		static readonly List<string> s_BuildNames = new List<string>();
		static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
		internal const int s_DontDestroyScene = -1;
		static int s_NextHandle = 1;
		static int s_Active;
		static int s_Building; // while a builder runs, new objects go into the scene being built
		sealed class PendingLoad { public string name; public LoadSceneMode mode; public AsyncOperation op; }
		static readonly List<PendingLoad> s_Pending = new List<PendingLoad>();

		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static event Action<Scene> sceneUnloaded;
		public static event Action<Scene, Scene> activeSceneChanged;

		static SceneManager() => ResetState();

		internal static int CreationSceneHandle => s_Building != 0 ? s_Building : s_Active;

		internal static void ResetState()
		{
			s_Scenes.Clear(); s_Pending.Clear(); s_Building = 0;
			s_Scenes[s_DontDestroyScene] = new SceneData { handle = s_DontDestroyScene, name = "DontDestroyOnLoad" };
			s_Active = NewScene("", -1).handle;
		}
		static SceneData NewScene(string name, int buildIndex)
		{
			var d = new SceneData { handle = s_NextHandle++, name = name, buildIndex = buildIndex };
			s_Scenes[d.handle] = d;
			return d;
		}

		public static void RegisterBuilder(string sceneName, Action build)
		{
			if (!s_BuildNames.Contains(sceneName)) s_BuildNames.Add(sceneName);
			s_Builders[sceneName] = build;
		}

		public static Scene GetActiveScene() => new Scene(s_Active);
		static IEnumerable<SceneData> Loaded => s_Scenes.Values.Where(s => s.handle != s_DontDestroyScene && s.loaded).OrderBy(s => s.handle);

		static string NameOf(string nameOrPath) => nameOrPath == null ? null : Path.GetFileNameWithoutExtension(nameOrPath);

		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			string n = NameOf(sceneName);
			if (n == null || !s_Builders.ContainsKey(n)) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded."); return; }
			if (Engine.inStep && Engine.phase < Engine.Phase.SceneLoad) s_Pending.Add(new PendingLoad { name = n, mode = mode });
			else Load(n, mode);
		}

		static void Unload(SceneData d)
		{
			foreach (GameObject g in Engine.roots.ToArray())
				if (!g.m_Destroyed && !g.m_IsAsset && g.m_SceneHandle == d.handle) Engine.DestroyNow(g);
			d.loaded = false;
			s_Scenes.Remove(d.handle);
			sceneUnloaded?.Invoke(new Scene(d.handle));
		}

		static void Load(string name, LoadSceneMode mode)
		{
			Scene old = GetActiveScene();
			if (mode == LoadSceneMode.Single)
				foreach (SceneData d in Loaded.ToList()) Unload(d);
			SceneData nd = NewScene(name, s_BuildNames.IndexOf(name));
			if (mode == LoadSceneMode.Single)
			{
				s_Active = nd.handle;
				Time.s_LevelLoadTime = Time.s_Time;
			}
			int prevBuilding = s_Building;
			s_Building = nd.handle;
			try { s_Builders[name]?.Invoke(); }
			finally { s_Building = prevBuilding; }
			Scene ns = new Scene(nd.handle);
			if (mode == LoadSceneMode.Single) activeSceneChanged?.Invoke(old, ns);
			sceneLoaded?.Invoke(ns, mode);
		}

		internal static void ProcessPending()
		{
			if (s_Pending.Count == 0) return;
			var list = s_Pending.ToList();
			s_Pending.Clear();
			foreach (PendingLoad p in list)
			{
				if (p.op != null && !p.op.allowSceneActivation) { s_Pending.Add(p); continue; }
				Load(p.name, p.mode);
				p.op?.Complete();
			}
		}
	}
}
