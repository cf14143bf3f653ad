// Stand-in for the Unity engine (UnityEngine.Events): UnityEvent with runtime listeners; no persistent (inspector) calls,
// but a listener on a component of a copied object calls the copy's component (Instantiate), as an inspector call would.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public abstract partial class UnityEventBase
	{
		internal List<Delegate> m_Calls = new List<Delegate>();

		public void RemoveAllListeners() => m_Calls.Clear();
		protected void AddCall(Delegate call) { if (call != null) m_Calls.Add(call); }
		protected void RemoveCall(Delegate call) => m_Calls.RemoveAll(d => d.Equals(call));
	}

	[Serializable]
	public partial class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) => AddCall(call);
		public void RemoveListener(UnityAction call) => RemoveCall(call);
		public void Invoke() { foreach (UnityAction d in m_Calls.ToArray()) d(); }
	}
	[Serializable]
	public partial class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) => AddCall(call);
		public void RemoveListener(UnityAction<T0> call) => RemoveCall(call);
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> d in m_Calls.ToArray()) d(arg0); }
	}
}
