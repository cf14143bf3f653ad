// Stand-in for the Unity engine (MonoBehaviour, coroutines, yield instructions, Invoke): driven by UnityEngine.Frames; no rendering.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in m_Coroutines.ToArray()) if (ReferenceEquals(c.m_Routine, routine)) Engine.StopCoroutine(c); }
		public void StopCoroutine(Coroutine routine) { if (routine != null && ReferenceEquals(routine.m_Owner, this)) Engine.StopCoroutine(routine); }
		public void StopAllCoroutines() { foreach (Coroutine c in m_Coroutines.ToArray()) Engine.StopCoroutine(c); }

		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time);
		public void CancelInvoke() => Engine.CancelInvoke(this);

		public static void print(object message) => Debug.Log(message);
	}

	public partial class YieldInstruction { }

	public sealed partial class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal Engine.WaitKind m_Kind;
		internal double m_ResumeAt;
		internal int m_ResumeFrame;
		internal bool m_Done;
		internal List<Coroutine> m_Waiters;
		internal Coroutine() { }
	}

	public sealed partial class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed partial class WaitForEndOfFrame : YieldInstruction { }
	public sealed partial class WaitForFixedUpdate : YieldInstruction { }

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
		/// <summary>
		/// Measured against the simulated unscaled clock that Frames.Step advances, not the
		/// real-time clock Unity uses, so the wait only ends as steps are run.
		/// </summary>
		public override bool keepWaiting
		{
			get
			{
				if (m_WaitUntil < 0) m_WaitUntil = Time.unscaledTimeAsDouble + waitTime;
				bool wait = Time.unscaledTimeAsDouble + 1e-6 < m_WaitUntil;
				if (!wait) m_WaitUntil = -1;
				return wait;
			}
		}
	}

	public sealed partial class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting => !m_Predicate();
	}
}
