// Stand-in for the Unity engine (SceneManager, Scene, AsyncOperation): scenes are built by registered builder actions; no asset loading.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class AsyncOperation : YieldInstruction
	{
		internal volatile bool m_IsDone;
		public bool isDone => m_IsDone;
	}
}

namespace UnityEngine.SceneManagement
{
	public partial struct Scene
	{
		public string name { get; internal set; }
	}

	public partial class SceneManager
	{
		static readonly Dictionary<string, Action> s_Builders = new Dictionary<string, Action>();
		static readonly List<string> s_Pending = new List<string>();
		internal const int s_DontDestroyScene = -1;
		static int s_Active = 1;
		static string s_ActiveName = "";

		internal static int CreationSceneHandle => s_Active;

		internal static void ResetState() { s_Pending.Clear(); s_Active++; s_ActiveName = ""; }

		public static void RegisterBuilder(string sceneName, Action build) => s_Builders[sceneName] = build;

		public static Scene GetActiveScene() => new Scene { name = s_ActiveName };

		/// <summary>
		/// Outside a Frames.Step the scene loads at once, and inside one it waits for the SceneLoad
		/// pass; Unity never loads it immediately and finishes the load in the next frame.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			if (!s_Builders.ContainsKey(sceneName)) Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
			else if (Engine.inStep && Engine.phase < Engine.Phase.SceneLoad) s_Pending.Add(sceneName);
			else Load(sceneName);
		}

		static void Load(string name)
		{
			foreach (GameObject g in Engine.roots.ToArray())
				if (!g.m_Destroyed && !g.m_IsAsset && g.m_SceneHandle != s_DontDestroyScene) Engine.DestroyNow(g);
			s_Active++;
			s_ActiveName = name;
			s_Builders[name]?.Invoke();
		}

		internal static void ProcessPending()
		{
			string[] list = s_Pending.ToArray();
			s_Pending.Clear();
			foreach (string name in list) Load(name);
		}
	}
}
