// Stand-in for the Unity engine's player loop: UnityEngine.Frames drives frames by hand (tests and the example's start).
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static partial class Frames
	{
		static readonly System.Collections.Concurrent.ConcurrentQueue<Action> s_MainThread = new System.Collections.Concurrent.ConcurrentQueue<Action>();

		// Work handed to the main thread from another thread: it runs at the start of the next frame.
		internal static void Post(Action action) => s_MainThread.Enqueue(action);

		public static void Step(float dt = 0.02f)
		{
			if (Engine.inStep) throw new InvalidOperationException("Frames.Step called from inside a frame.");
			Engine.inStep = true;
			try
			{
				Time.BeginFrame(dt);
				while (s_MainThread.TryDequeue(out Action action)) action();
				Engine.phase = Engine.Phase.Start;
				Engine.RunStarts();
				Engine.phase = Engine.Phase.FixedUpdate;
				// Unlike Unity, which runs FixedUpdate zero or more times a frame at a fixed step,
				// this stub runs it once per Step, only while timeScale is above zero, and
				// overwrites fixedDeltaTime with dt.
				if (Time.timeScale > 0f)
				{
					Time.fixedDeltaTime = dt;
					Engine.RunPhase("FixedUpdate");
					Engine.TickCoroutines(Engine.WaitKind.FixedUpdate);
				}
				Engine.RunPhase("Update");
				Engine.TickInvokes();
				Engine.TickCoroutines(Engine.WaitKind.NextFrame);
				Engine.RunPhase("LateUpdate");
				Engine.phase = Engine.Phase.EndOfFrame;
				Engine.TickCoroutines(Engine.WaitKind.EndOfFrame);
				Engine.ProcessDestroys();
				Input.EndFrame();
				Engine.phase = Engine.Phase.SceneLoad;
				SceneManager.ProcessPending();
				Engine.Compact();
			}
			finally
			{
				Engine.phase = Engine.Phase.None;
				Engine.inStep = false;
			}
		}

		public static void Run(float seconds, float dt = 0.02f)
		{
			int n = (int)Math.Ceiling(seconds / dt - 1e-4);
			for (int i = 0; i < n; i++) Step(dt);
		}

		public static void Reset()
		{
			Engine.inStep = false;
			s_MainThread.Clear();
			Engine.DestroyAll();
			SceneManager.ResetState();
			Time.Reset();
			Input.Reset();
			Application.Reset();
			Debug.logs.Clear();
		}

		public static GameObject MakePrefab(GameObject go)
		{
			if (go.activeInHierarchy) Engine.DeactivateTree(go);
			if (go.transform.parent != null) go.transform.SetParent(null, false);
			go.SetAssetRecursive(true);
			go.SetSceneRecursive(0);
			return go;
		}
	}
}
