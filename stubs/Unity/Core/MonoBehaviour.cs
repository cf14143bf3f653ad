// Stand-in for the Unity engine (MonoBehaviour, coroutines, yield instructions, Invoke): driven by UnityEngine.Frames; no rendering.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

		public MonoBehaviour() { }

		public bool useGUILayout { get; set; } = true;
		public bool runInEditMode { get; set; }

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Engine.FindMessage(GetType(), methodName, value);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			var routine = (IEnumerator)Engine.Invoke(this, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			return routine == null ? null : Engine.StartCoroutine(this, routine, methodName);
		}
		[Obsolete] public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

		public void StopCoroutine(IEnumerator routine)
		{
			if (routine == null) return;
			foreach (Coroutine c in m_Coroutines.ToArray()) if (ReferenceEquals(c.m_Routine, routine)) Engine.StopCoroutine(c);
		}
		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null && ReferenceEquals(routine.m_Owner, this)) Engine.StopCoroutine(routine);
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in m_Coroutines.ToArray()) if (c.m_MethodName == methodName) Engine.StopCoroutine(c);
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in m_Coroutines.ToArray()) Engine.StopCoroutine(c);
		}

		// Invoke timers use scaled time; they keep running while disabled and end when the behaviour is destroyed.
		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1f);
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			if (repeatRate <= 0.00001f && repeatRate != 0f) { Debug.LogError("Invoke repeat rate has to be larger than 0.00001F)"); return; }
			Engine.AddInvoke(this, methodName, time, repeatRate);
		}
		public void CancelInvoke() => Engine.CancelInvoke(this, null);
		public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName ?? "");
		public bool IsInvoking() => Engine.IsInvoking(this, null);
		public bool IsInvoking(string methodName) => Engine.IsInvoking(this, methodName ?? "");

		public static void print(object message) => Debug.Log(message);
	}

	public partial class YieldInstruction { }

	public sealed partial class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal Engine.WaitKind m_Kind;
		internal double m_ResumeAt;
		internal int m_ResumeFrame;
		internal object m_WaitFor;
		internal bool m_Done;
		internal List<Coroutine> m_Waiters;
		internal Coroutine() { }
	}

	public sealed partial class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed partial class WaitForEndOfFrame : YieldInstruction { public WaitForEndOfFrame() { } }
	public sealed partial class WaitForFixedUpdate : YieldInstruction { public WaitForFixedUpdate() { } }

	// Yielded like a nested enumerator: the coroutine waits while keepWaiting is true.
	public abstract partial class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public virtual void Reset() { }
	}

	public partial class WaitForSecondsRealtime : CustomYieldInstruction
	{
		double m_WaitUntil = -1;
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public override bool keepWaiting
		{
			get
			{
				if (m_WaitUntil < 0) m_WaitUntil = Time.realtimeSinceStartupAsDouble + waitTime;
				bool wait = Time.realtimeSinceStartupAsDouble + 1e-6 < m_WaitUntil;
				if (!wait) m_WaitUntil = -1;
				return wait;
			}
		}
		public override void Reset() { m_WaitUntil = -1; }
	}

	public sealed partial class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting => !m_Predicate();
	}

	public sealed partial class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting => m_Predicate();
	}
}
