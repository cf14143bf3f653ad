// Stand-in for DOTween (DG.Tweening): tweens run over the Unity stand-in's frame loop (a hidden DontDestroyOnLoad runner updates them).
using System;
using System.Collections.Generic;
using DG.Tweening.Core.Easing;
using UnityEngine;

namespace DG.Tweening
{
	public abstract partial class Tween
	{
		internal object target;
		internal TweenCallback onComplete;
		internal float duration, delay, elapsed;
		internal int loops = 1, completedLoops;
		internal Ease easeType = DOTween.defaultEaseType;
		internal bool active = true, autoKill = true, isIndependentUpdate, startupDone, isComplete, applied;
		internal Sequence sequenceParent;

		internal float FullDuration => loops == -1 ? float.PositiveInfinity : duration * loops;
		internal virtual void Startup() => startupDone = true;
		internal abstract void ApplyLoop(int fromLoop, int toLoop, float t);
		internal bool IsTargetDestroyed() => target is UnityEngine.Object o && o == null;

		internal void Update(float dt)
		{
			if (IsTargetDestroyed()) { DoKill(); return; }
			if (delay > 0f) { delay -= dt; if (delay > 0f) return; dt = -delay; delay = 0f; }
			GotoFull(elapsed + dt);
		}

		internal void GotoFull(float to)
		{
			if (!active) return;
			if (!startupDone) Startup();
			to = Math.Max(0f, Math.Min(to, FullDuration));
			if (applied && to == elapsed && (isComplete || duration > 0f)) return;
			int prevLoop = loops >= 0 && completedLoops >= loops ? loops - 1 : completedLoops;
			bool reachedEnd = duration <= 0f || loops >= 0 && (int)(to / duration) >= loops;
			int done = reachedEnd ? Math.Max(1, loops) : (int)(to / duration);
			float t = reachedEnd ? 1f : (to - done * duration) / duration;
			elapsed = duration <= 0f ? 0f : to;
			completedLoops = done;
			applied = true;
			if (!reachedEnd) isComplete = false;
			ApplyLoop(prevLoop, reachedEnd ? done - 1 : done, t);
			if (!reachedEnd || isComplete || !active) return;
			isComplete = true;
			onComplete?.Invoke();
			if (autoKill && sequenceParent == null) DoKill();
		}

		internal void Kill(bool complete)
		{
			if (complete && (loops != -1 || duration <= 0f)) { delay = 0f; GotoFull(FullDuration); }
			DoKill();
		}

		internal void DoKill()
		{
			active = false;
			TweenManager.s_Active.Remove(this);
		}
	}

	public abstract partial class Tweener : Tween
	{
		internal abstract void SetFrom();
	}

	public sealed partial class TweenerCore<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly Func<T, T, float, T> lerp;
		T startValue, endValue;
		bool isFrom;

		internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.lerp = lerp;
		}

		internal override void Startup()
		{
			startupDone = true;
			if (!isFrom) startValue = getter();
		}

		internal override void SetFrom()
		{
			isFrom = true;
			startValue = endValue;
			endValue = getter();
			setter(startValue);
		}

		internal override void ApplyLoop(int fromLoop, int toLoop, float t) { if (!IsTargetDestroyed()) setter(lerp(startValue, endValue, EaseManager.Evaluate(easeType, t))); }
	}

	public sealed partial class Sequence : Tween
	{
		internal readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();

		internal Sequence() { easeType = Ease.Linear; }

		internal override void ApplyLoop(int fromLoop, int toLoop, float t)
		{
			if (toLoop > fromLoop) Sweep(duration);
			for (int l = fromLoop + 1; l <= toLoop && active; l++)
			{
				for (int i = items.Count - 1; i >= 0; i--) if (items[i].tween.startupDone) items[i].tween.GotoFull(0f);
				if (l < toLoop) Sweep(duration);
			}
			// The sequence's own ease is never applied: children are placed by linear time, while
			// a real Sequence eases its whole timeline.
			Sweep(t * duration);
		}

		void Sweep(float p) { foreach (var (at, tween) in items) if (active && p >= at) tween.GotoFull(p - at); }
	}

	public partial class DOTweenComponent : MonoBehaviour
	{
		void Update() => TweenManager.Update();

		void OnDestroy()
		{
			if (!ReferenceEquals(TweenManager.s_Runner, this)) return;
			TweenManager.s_Runner = null;
			TweenManager.Clear();
		}
	}

	internal static class TweenManager
	{
		internal static DOTweenComponent s_Runner;
		internal static readonly List<Tween> s_Active = new List<Tween>();

		internal static T Add<T>(T t) where T : Tween
		{
			if (s_Runner == null)
			{
				if ((object)s_Runner != null) Clear();
				var go = new GameObject("[DOTween]") { hideFlags = HideFlags.HideInHierarchy };
				UnityEngine.Object.DontDestroyOnLoad(go);
				s_Runner = go.AddComponent<DOTweenComponent>();
			}
			s_Active.Add(t);
			return t;
		}

		internal static void Clear()
		{
			foreach (var t in s_Active) t.active = false;
			s_Active.Clear();
		}

		internal static void Update()
		{
			foreach (var t in s_Active.ToArray())
			{
				if (!t.active) continue;
				try { t.Update(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime); }
				catch (Exception e)
				{
					Debug.LogWarning("DOTween: an error inside a tween was taken care of and the tween killed > " + e);
					t.DoKill();
				}
			}
		}
	}
}
