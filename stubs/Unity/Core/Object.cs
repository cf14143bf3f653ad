// Stand-in for the Unity engine (UnityEngine.Object: identity, null-on-destroy, Destroy, Instantiate, Find): plain state, no rendering.
using System;
using System.Linq;

namespace UnityEngine
{
	public partial class Object
	{
		static int s_NextId;
		internal int m_InstanceID = ++s_NextId;
		internal bool m_Destroyed;
		string m_Name;

		public string name { get => GetName(); set => SetName(value); }
		internal virtual string GetName() => m_Name;
		internal virtual void SetName(string value) => m_Name = value;
		public HideFlags hideFlags { get; set; }

		public int GetInstanceID() => m_InstanceID;
		public override int GetHashCode() => m_InstanceID;
		public override bool Equals(object other) => other is Object o ? this == o : other == null && !IsAlive(this);
		public override string ToString() => IsAlive(this) ? (name ?? "") + " (" + GetType().FullName + ")" : "null";

		internal static bool IsAlive(Object o) => !ReferenceEquals(o, null) && !o.m_Destroyed;

		public static bool operator ==(Object x, Object y) => IsAlive(x) && IsAlive(y) ? ReferenceEquals(x, y) : IsAlive(x) == IsAlive(y);
		public static bool operator !=(Object x, Object y) => !(x == y);
		public static implicit operator bool(Object exists) => IsAlive(exists);

		public static void Destroy(Object obj, float t = 0f)
		{
			if (IsAlive(obj)) Engine.pendingDestroys.Add(new Engine.PendingDestroy { obj = obj, at = Time.timeAsDouble + Math.Max(0f, t) });
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// A non-root object is ignored silently here, whereas Unity logs a warning that
			// DontDestroyOnLoad only works for root GameObjects.
			if (IsAlive(go) && go.transform.parent == null) go.SetSceneRecursive(SceneManagement.SceneManager.s_DontDestroyScene);
		}

		public static Object Instantiate(Object original) => Engine.Instantiate(original, null, false, default, default);
		public static Object Instantiate(Object original, Transform parent) => Engine.Instantiate(original, parent, false, default, default);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, null, true, position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);

		public static T FindObjectOfType<T>(bool includeInactive = false) where T : Object => (T)Engine.FindObjects(typeof(T), includeInactive).FirstOrDefault();
		public static Object FindObjectOfType(Type type) => Engine.FindObjects(type, false).FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => Engine.FindObjects(typeof(T), false).Cast<T>().ToArray();
	}

	[Flags]
	public enum HideFlags { None = 0, HideInHierarchy = 1 }

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public partial class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}
}
