// Stand-in for the Unity engine (UnityEngine.Events): UnityEvent with runtime listeners; no persistent (inspector) calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
	public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

	public enum UnityEventCallState { Off = 0, EditorAndRuntime = 1, RuntimeOnly = 2 }
	public enum PersistentListenerMode { EventDefined = 0, Void = 1, Object = 2, Int = 3, Float = 4, String = 5, Bool = 6 }

	[Serializable]
	public abstract partial class UnityEventBase
	{
		// Listeners are copied (as a new list) when the owning component is instantiated.
		internal List<Delegate> m_Calls = new List<Delegate>();

		protected UnityEventBase() { }
		public int GetPersistentEventCount() => 0;
		public string GetPersistentMethodName(int index) => "";
		public Object GetPersistentTarget(int index) => null;
		public void SetPersistentListenerState(int index, UnityEventCallState state) { }
		public UnityEventCallState GetPersistentListenerState(int index) => UnityEventCallState.RuntimeOnly;
		public void RemoveAllListeners() => m_Calls.Clear();
		protected void AddCall(Delegate call) { if (call != null) m_Calls.Add(call); }
		protected void RemoveCall(Delegate call) => m_Calls.RemoveAll(d => d.Equals(call));
		protected Delegate[] Calls() => m_Calls.ToArray();
		internal int ListenerCount => m_Calls.Count;
		public override string ToString() => base.ToString() + " " + GetType().FullName;
		public static MethodInfo GetValidMethodInfo(object obj, string functionName, Type[] argumentTypes)
		{
			for (Type t = obj?.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(functionName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, argumentTypes, null);
				if (m != null) return m;
			}
			return null;
		}
		public static MethodInfo GetValidMethodInfo(Type objectType, string functionName, Type[] argumentTypes) =>
			objectType?.GetMethod(functionName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, argumentTypes, null);
	}

	[Serializable]
	public partial class UnityEvent : UnityEventBase
	{
		public UnityEvent() { }
		public void AddListener(UnityAction call) => AddCall(call);
		public void RemoveListener(UnityAction call) => RemoveCall(call);
		public void Invoke() { foreach (Delegate d in Calls()) ((UnityAction)d)(); }
	}
	[Serializable]
	public partial class UnityEvent<T0> : UnityEventBase
	{
		public UnityEvent() { }
		public void AddListener(UnityAction<T0> call) => AddCall(call);
		public void RemoveListener(UnityAction<T0> call) => RemoveCall(call);
		public void Invoke(T0 arg0) { foreach (Delegate d in Calls()) ((UnityAction<T0>)d)(arg0); }
	}
	[Serializable]
	public partial class UnityEvent<T0, T1> : UnityEventBase
	{
		public UnityEvent() { }
		public void AddListener(UnityAction<T0, T1> call) => AddCall(call);
		public void RemoveListener(UnityAction<T0, T1> call) => RemoveCall(call);
		public void Invoke(T0 arg0, T1 arg1) { foreach (Delegate d in Calls()) ((UnityAction<T0, T1>)d)(arg0, arg1); }
	}
	[Serializable]
	public partial class UnityEvent<T0, T1, T2> : UnityEventBase
	{
		public UnityEvent() { }
		public void AddListener(UnityAction<T0, T1, T2> call) => AddCall(call);
		public void RemoveListener(UnityAction<T0, T1, T2> call) => RemoveCall(call);
		public void Invoke(T0 arg0, T1 arg1, T2 arg2) { foreach (Delegate d in Calls()) ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2); }
	}
	[Serializable]
	public partial class UnityEvent<T0, T1, T2, T3> : UnityEventBase
	{
		public UnityEvent() { }
		public void AddListener(UnityAction<T0, T1, T2, T3> call) => AddCall(call);
		public void RemoveListener(UnityAction<T0, T1, T2, T3> call) => RemoveCall(call);
		public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3) { foreach (Delegate d in Calls()) ((UnityAction<T0, T1, T2, T3>)d)(arg0, arg1, arg2, arg3); }
	}
}
