// Stand-in for the Unity engine (Time): simulated clocks advanced by UnityEngine.Frames.Step, no wall clock.
using System;

namespace UnityEngine
{
	public partial class Time
	{
		internal static double s_Time, s_UnscaledTime;
		static float s_TimeScale = 1f;

		public static float time => (float)s_Time;
		public static double timeAsDouble => s_Time;
		/// <summary>
		/// Keeps the frame value even inside FixedUpdate, whereas Unity returns fixedDeltaTime
		/// there.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static double unscaledTimeAsDouble => s_UnscaledTime;
		public static float unscaledDeltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get => s_TimeScale; set => s_TimeScale = Math.Max(0f, Math.Min(100f, value)); }
		public static int frameCount { get; internal set; }

		internal static void BeginFrame(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * s_TimeScale;
			s_UnscaledTime += dt;
			s_Time += deltaTime;
		}
		internal static void Reset()
		{
			s_Time = s_UnscaledTime = 0;
			s_TimeScale = 1f;
			deltaTime = unscaledDeltaTime = 0f;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
		}
	}
}
