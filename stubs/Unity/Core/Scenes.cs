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
		public float progress => m_Progress;
		public int priority { get; set; }
		public bool allowSceneActivation { get; set; } = true;
		// A handler added after completion runs at once, as in Unity.
		public event Action<AsyncOperation> completed
		{
			add { if (m_IsDone) value?.Invoke(this); else m_Completed += value; }
			remove { m_Completed -= value; }
		}
		// For stand-ins whose work ends elsewhere (e.g. a web request): done once the condition holds; polled every frame.
		internal void WaitFor(Func<bool> done)
		{
			m_DoneWhen = done;
			Engine.watchedOperations.Add(this);
		}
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
	public enum LocalPhysicsMode { None = 0, Physics2D = 1, Physics3D = 2 }
	public enum UnloadSceneOptions { None = 0, UnloadAllEmbeddedSceneObjects = 1 }

	public partial struct LoadSceneParameters
	{
		public LoadSceneMode loadSceneMode { get; set; }
		public LocalPhysicsMode localPhysicsMode { get; set; }
		public LoadSceneParameters(LoadSceneMode mode) { loadSceneMode = mode; localPhysicsMode = LocalPhysicsMode.None; }
	}

	public partial struct Scene : IEquatable<Scene>
	{
		readonly int m_Handle;
		internal Scene(int handle) { m_Handle = handle; }
		SceneManager.SceneData Data => SceneManager.s_Scenes.TryGetValue(m_Handle, out var d) ? d : null;
		public int handle => m_Handle;
		public string name { get => Data?.name; set { if (Data != null) Data.name = value; } }
		public string path => Data == null ? null : Data.buildIndex >= 0 ? SceneUtility.GetScenePathByBuildIndex(Data.buildIndex) : "";
		public int buildIndex => Data?.buildIndex ?? -1;
		public bool isLoaded => Data?.loaded ?? false;
		public bool isDirty => false;
		public bool isSubScene { get; set; }
		public int rootCount => GetRootGameObjects().Length;
		public bool IsValid() => Data != null;
		public GameObject[] GetRootGameObjects()
		{
			int h = m_Handle;
			return Engine.roots.Where(g => !g.m_Destroyed && !g.m_IsAsset && g.m_SceneHandle == h).ToArray();
		}
		public void GetRootGameObjects(List<GameObject> rootGameObjects) { rootGameObjects.Clear(); rootGameObjects.AddRange(GetRootGameObjects()); }
		public static bool operator ==(Scene lhs, Scene rhs) => lhs.m_Handle == rhs.m_Handle;
		public static bool operator !=(Scene lhs, Scene rhs) => lhs.m_Handle != rhs.m_Handle;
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

		// The driver's scene list: the builder runs whenever that scene loads; build indexes follow registration order.
		public static void RegisterBuilder(string sceneName, Action build)
		{
			if (!s_BuildNames.Contains(sceneName)) s_BuildNames.Add(sceneName);
			s_Builders[sceneName] = build;
		}
		internal static IReadOnlyList<string> BuildNames => s_BuildNames;

		public static int sceneCount => s_Scenes.Values.Count(s => s.handle != s_DontDestroyScene && s.loaded);
		public static int sceneCountInBuildSettings => s_BuildNames.Count;
		public static int loadedSceneCount => sceneCount;

		public static Scene GetActiveScene() => new Scene(s_Active);
		public static bool SetActiveScene(Scene scene)
		{
			if (!scene.IsValid() || !scene.isLoaded || scene.handle == s_DontDestroyScene) return false;
			Scene old = GetActiveScene();
			s_Active = scene.handle;
			if (old != scene) activeSceneChanged?.Invoke(old, scene);
			return true;
		}
		static IEnumerable<SceneData> Loaded => s_Scenes.Values.Where(s => s.handle != s_DontDestroyScene && s.loaded).OrderBy(s => s.handle);
		public static Scene GetSceneAt(int index) => new Scene(Loaded.ElementAt(index).handle);
		public static Scene GetSceneByName(string name) => new Scene(Loaded.FirstOrDefault(s => s.name == name)?.handle ?? 0);
		public static Scene GetSceneByPath(string scenePath) => GetSceneByName(NameOf(scenePath));
		public static Scene GetSceneByBuildIndex(int buildIndex) => new Scene(Loaded.FirstOrDefault(s => s.buildIndex == buildIndex)?.handle ?? 0);
		public static Scene CreateScene(string sceneName) => new Scene(NewScene(sceneName, -1).handle);
		public static Scene CreateScene(string sceneName, CreateSceneParameters parameters) => CreateScene(sceneName);
		public static void MoveGameObjectToScene(GameObject go, Scene scene)
		{
			if (go == null || go.transform.parent != null || !scene.IsValid()) return;
			go.SetSceneRecursive(scene.handle);
		}

		static string NameOf(string nameOrPath) => nameOrPath == null ? null : Path.GetFileNameWithoutExtension(nameOrPath);
		static string NameOf(int buildIndex) => buildIndex >= 0 && buildIndex < s_BuildNames.Count ? s_BuildNames[buildIndex] : null;

		// At the end of the current frame inside Frames.Step, else at once.
		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
		public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
		{
			string n = NameOf(sceneBuildIndex);
			if (n == null) { Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings."); return; }
			LoadScene(n, mode);
		}
		public static Scene LoadScene(string sceneName, LoadSceneParameters parameters) { LoadScene(sceneName, parameters.loadSceneMode); return GetActiveScene(); }
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			string n = NameOf(sceneName);
			if (n == null || !s_Builders.ContainsKey(n)) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded."); return; }
			if (Engine.inStep && Engine.phase < Engine.Phase.SceneLoad) s_Pending.Add(new PendingLoad { name = n, mode = mode });
			else Load(n, mode);
		}
		// Async loads happen at the end of a frame once allowSceneActivation is true.
		public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single);
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
		{
			string n = NameOf(sceneBuildIndex);
			if (n == null) { Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings."); return null; }
			return LoadSceneAsync(n, mode);
		}
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneParameters parameters) => LoadSceneAsync(sceneName, parameters.loadSceneMode);
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			string n = NameOf(sceneName);
			if (n == null || !s_Builders.ContainsKey(n)) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded."); return null; }
			var op = new AsyncOperation { m_Progress = 0.9f };
			s_Pending.Add(new PendingLoad { name = n, mode = mode, op = op });
			return op;
		}
		public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(NameOf(sceneName)));
		public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) => UnloadSceneAsync(GetSceneByBuildIndex(sceneBuildIndex));
		public static AsyncOperation UnloadSceneAsync(Scene scene) => UnloadSceneAsync(scene, UnloadSceneOptions.None);
		public static AsyncOperation UnloadSceneAsync(Scene scene, UnloadSceneOptions options)
		{
			if (!scene.IsValid() || !scene.isLoaded || scene.handle == s_DontDestroyScene) return null;
			Unload(s_Scenes[scene.handle]);
			var op = new AsyncOperation();
			op.Complete();
			return op;
		}
		[Obsolete] public static bool UnloadScene(string sceneName) => UnloadSceneAsync(sceneName) != null;
		[Obsolete] public static bool UnloadScene(Scene scene) => UnloadSceneAsync(scene) != null;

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

		// Called by Frames.Step at the end of the frame.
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

	public partial struct CreateSceneParameters
	{
		public LocalPhysicsMode localPhysicsMode;
		public CreateSceneParameters(LocalPhysicsMode physicsMode) { localPhysicsMode = physicsMode; }
	}

	public static partial class SceneUtility
	{
		public static string GetScenePathByBuildIndex(int buildIndex) =>
			buildIndex >= 0 && buildIndex < SceneManager.BuildNames.Count ? "Assets/Scenes/" + SceneManager.BuildNames[buildIndex] + ".unity" : "";
		public static int GetBuildIndexByScenePath(string scenePath)
		{
			string n = scenePath == null ? null : Path.GetFileNameWithoutExtension(scenePath);
			for (int i = 0; i < SceneManager.BuildNames.Count; i++) if (SceneManager.BuildNames[i] == n) return i;
			return -1;
		}
	}
}
