// Stand-in for the Unity engine (UnityEngine.Events): UnityEvent with runtime listeners; no persistent (inspector) calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public abstract partial class UnityEventBase
	{
		internal List<Delegate> m_Calls = new List<Delegate>();

		protected UnityEventBase() { }
		public void RemoveAllListeners() => m_Calls.Clear();
		protected void AddCall(Delegate call) { if (call != null) m_Calls.Add(call); }
		protected void RemoveCall(Delegate call) => m_Calls.RemoveAll(d => d.Equals(call));
		protected Delegate[] Calls() => m_Calls.ToArray();
		public override string ToString() => base.ToString() + " " + GetType().FullName;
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
}
