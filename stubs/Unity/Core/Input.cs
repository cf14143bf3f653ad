// Stand-in for the Unity engine (Input, KeyCode, Touch): no devices; tests set the state, key downs clear after each Frames.Step.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Ended = 3 }

	public partial struct Touch
	{
		public TouchPhase phase { get; set; }
	}

	public partial class Input
	{
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }
		public static int touchCount => 0;
		public static Touch GetTouch(int index) => throw new System.ArgumentException("Index out of bounds.");
		public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);
		public static void SetKeyDown(KeyCode key, bool down = true) { if (down) s_Down.Add(key); else s_Down.Remove(key); }

		internal static void EndFrame() => s_Down.Clear();
		internal static void Reset() { s_Down.Clear(); mousePosition = Vector3.zero; }
	}

	public enum KeyCode { None = 0, Escape = 27 }
}
