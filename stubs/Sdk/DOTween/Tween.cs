// Stand-in for DOTween (DG.Tweening): tweens run over the Unity stand-in's frame loop (a hidden DontDestroyOnLoad runner updates them).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public abstract partial class Tween
	{
		public float timeScale = 1f;
		public bool isBackwards;
		public object id;
		public string stringId;
		public int intId = -1;
		public object target;
		public TweenCallback onPlay,onRewind,onUpdate,onStepComplete,onComplete,onKill;
		public float easeOvershootOrAmplitude = DOTween.defaultEaseOvershootOrAmplitude;
		public float easePeriod = DOTween.defaultEasePeriod;

		public bool active { get; internal set; } = true;
		public bool playedOnce { get; private set; }

		internal TweenType tweenType;
		internal TweenCallback onStart;
		internal float duration, delay, elapsedDelay, elapsed;
		internal bool delayComplete = true;
		internal int loops = 1, completedLoops;
		internal LoopType loopType = DOTween.defaultLoopType;
		internal Ease easeType = DOTween.defaultEaseType;
		internal EaseFunction customEase;
		internal bool autoKill = DOTween.defaultAutoKill;
		internal bool isIndependentUpdate = DOTween.defaultTimeScaleIndependent;
		internal UpdateType updateType = DOTween.defaultUpdateType;
		internal bool isPlaying,isRelative,isSpeedBased,isFrom,startupDone,isComplete;
		internal Sequence sequenceParent;
		internal GameObject linkTarget;
		bool m_Started, m_Applied;
		List<TaskCompletionSource<bool>> m_Waiters;

		internal float FullDuration => loops == -1 ? float.PositiveInfinity : duration * loops;

		internal abstract void Startup();
		internal abstract void ApplyLoop(int fromLoop, int toLoop, float t);

		internal float Eval(float t)
		{
			if (easeType == Ease.INTERNAL_Custom && customEase != null) return customEase(t, 1f, easeOvershootOrAmplitude, easePeriod);
			return EaseManager.Evaluate(easeType, t, easeOvershootOrAmplitude, easePeriod);
		}

		internal bool IsTargetDestroyed()
			=> (target is UnityEngine.Object o && o == null) || ((object)linkTarget != null && linkTarget == null);

		internal void Update(float dt)
		{
			if (!active || !isPlaying) return;
			if (IsTargetDestroyed()) { DoKill(); return; }
			dt *= timeScale;
			if (!delayComplete)
			{
				elapsedDelay += dt;
				if (elapsedDelay < delay) return;
				dt = elapsedDelay - delay;
				elapsedDelay = delay;
				delayComplete = true;
			}
			if (!isBackwards)
			{
				GotoFull(elapsed + dt);
				return;
			}
			GotoFull(elapsed - dt);
			if (active && elapsed <= 0f)
			{
				isPlaying = false;
				onRewind?.Invoke();
			}
		}

		internal void GotoFull(float to)
		{
			if (!active) return;
			if (!startupDone) Startup();
			if (!m_Started)
			{
				m_Started = playedOnce = true;
				onStart?.Invoke();
				onPlay?.Invoke();
				if (!active) return;
			}
			if (to < 0f) to = 0f;
			if (to > FullDuration) to = FullDuration;
			if (m_Applied && to == elapsed && (isComplete || duration > 0f)) return;
			int prevLoop = loops >= 0 && completedLoops >= loops ? loops - 1 : completedLoops;
			int newCompleted, applyLoop;
			float t;
			bool reachedEnd;
			if (duration <= 0f)
			{
				to = 0f;
				reachedEnd = true;
				newCompleted = loops < 0 ? 1 : Math.Max(1, loops);
				applyLoop = newCompleted - 1;
				t = 1f;
			}
			else
			{
				newCompleted = (int)(to / duration);
				reachedEnd = loops >= 0 && newCompleted >= loops;
				if (reachedEnd) { newCompleted = loops; applyLoop = loops - 1; t = 1f; }
				else { applyLoop = newCompleted; t = (to - newCompleted * duration) / duration; }
			}
			int stepsDone = newCompleted - completedLoops;
			elapsed = to;
			completedLoops = newCompleted;
			m_Applied = true;
			if (!reachedEnd) isComplete = false;
			ApplyLoop(prevLoop, applyLoop, t);
			if (!active) return;
			onUpdate?.Invoke();
			for (int i = 0; i < stepsDone && active; i++) onStepComplete?.Invoke();
			if (!reachedEnd || isComplete || !active) return;
			isComplete = true;
			isPlaying = false;
			onComplete?.Invoke();
			ResolveWaiters();
			if (autoKill && sequenceParent == null) DoKill();
		}

		internal virtual void DoKill()
		{
			if (!active) return;
			active = false;
			isPlaying = false;
			TweenManager.Remove(this);
			onKill?.Invoke();
			ResolveWaiters();
		}

		internal void DoComplete(bool withCallbacks)
		{
			if (!active || (loops == -1 && duration > 0f)) return;
			delayComplete = true;
			bool suppressed = Sequence.suppressCallbacks;
			Sequence.suppressCallbacks = !withCallbacks;
			try { GotoFull(FullDuration); }
			finally { Sequence.suppressCallbacks = suppressed; }
		}

		void ResolveWaiters()
		{
			if (m_Waiters == null) return;
			var waiters = m_Waiters;
			m_Waiters = null;
			foreach (var w in waiters) w.TrySetResult(true);
		}

		internal void ClearSilently()
		{
			active = false;
			isPlaying = false;
		}
	}

	public abstract partial class Tweener : Tween
	{
		internal Tweener() { tweenType = TweenType.Tweener; }
		internal abstract void SetFrom(bool relative, bool setImmediately);
	}

	public sealed partial class Sequence : Tween
	{
		sealed class Item
		{
			public float at;
			public Tween tween;
			public TweenCallback callback;
		}

		internal static bool suppressCallbacks;
		readonly List<Item> m_Items = new List<Item>();
		internal readonly List<Tween> sequencedTweens = new List<Tween>();
		internal float lastTweenInsertTime;
		float m_LastP = -1f;

		internal Sequence()
		{
			tweenType = TweenType.Sequence;
			easeType = Ease.Linear;
		}

		void InsertItem(Item item)
		{
			int i = m_Items.Count;
			while (i > 0 && m_Items[i - 1].at > item.at) i--;
			m_Items.Insert(i, item);
		}

		internal Sequence DoInsert(float at, Tween t)
		{
			if (t == null || !t.active || t.sequenceParent != null || t == this) return this;
			TweenManager.Remove(t);
			at += t.delay;
			lastTweenInsertTime = at;
			t.sequenceParent = this;
			t.autoKill = false;
			t.delay = t.elapsedDelay = 0f;
			t.delayComplete = true;
			t.isSpeedBased = false;
			if (t.loops == -1) t.loops = 1;
			float end = at + t.duration * t.loops;
			if (end > duration) duration = end;
			InsertItem(new Item { at = at, tween = t });
			sequencedTweens.Add(t);
			return this;
		}

		internal override void Startup() { startupDone = true; }

		float Pos(int loop, float t) => Eval(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - t : t) * duration;

		internal override void ApplyLoop(int fromLoop, int toLoop, float t)
		{
			if (toLoop <= fromLoop) { Sweep(Pos(toLoop, t)); return; }
			Sweep(Pos(fromLoop, 1f));
			for (int l = fromLoop + 1; l <= toLoop && active; l++)
			{
				if (loopType != LoopType.Yoyo) RewindChildren();
				Sweep(Pos(l, l < toLoop ? 1f : t));
			}
		}

		void RewindChildren()
		{
			for (int i = m_Items.Count - 1; i >= 0; i--)
				if (m_Items[i].tween != null && m_Items[i].tween.startupDone) m_Items[i].tween.GotoFull(0f);
			m_LastP = -1f;
		}

		void Sweep(float p)
		{
			float prev = m_LastP;
			m_LastP = p;
			if (p >= prev)
			{
				for (int i = 0; i < m_Items.Count && active; i++)
				{
					var it = m_Items[i];
					if (it.tween != null) { if (p >= it.at) it.tween.GotoFull(p - it.at); }
					else if (!suppressCallbacks && prev < it.at && it.at <= p) it.callback?.Invoke();
				}
				return;
			}
			for (int i = m_Items.Count - 1; i >= 0 && active; i--)
			{
				var it = m_Items[i];
				if (it.tween != null) { if (prev >= it.at) it.tween.GotoFull(Math.Max(0f, p - it.at)); }
				else if (!suppressCallbacks && p <= it.at && it.at < prev) it.callback?.Invoke();
			}
		}

		internal override void DoKill()
		{
			if (!active) return;
			base.DoKill();
			foreach (var t in sequencedTweens)
			{
				if (!t.active) continue;
				t.active = false;
				t.onKill?.Invoke();
			}
		}
	}
}

namespace DG.Tweening.Core
{
	public partial class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct, IPlugOptions
	{
		public T2 startValue, endValue, changeValue;
		public TPlugOptions plugOptions;
		public DOGetter<T1> getter;
		public DOSetter<T1> setter;
		internal readonly TweenPlugin<T1, T2, TPlugOptions> tweenPlugin;
		bool m_ValuesSet;

		internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, TweenPlugin<T1, T2, TPlugOptions> plugin)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			tweenPlugin = plugin;
		}

		internal override void Startup()
		{
			startupDone = true;
			if (!m_ValuesSet)
			{
				m_ValuesSet = true;
				startValue = tweenPlugin.ConvertToStartValue(this, getter());
				if (isRelative) tweenPlugin.SetRelativeEndValue(this);
				tweenPlugin.SetChangeValue(this);
			}
			if (isSpeedBased) duration = tweenPlugin.GetSpeedBasedDuration(this, duration);
		}

		internal override void SetFrom(bool relative, bool setImmediately)
		{
			isFrom = true;
			m_ValuesSet = true;
			T2 current = tweenPlugin.ConvertToStartValue(this, getter());
			startValue = relative ? tweenPlugin.Add(current, endValue) : endValue;
			endValue = current;
			tweenPlugin.SetChangeValue(this);
			if (setImmediately) setter(tweenPlugin.Evaluate(this, 0f, 0));
		}

		internal override void ApplyLoop(int fromLoop, int toLoop, float t)
		{
			if (IsTargetDestroyed()) return;
			float eased = Eval(loopType == LoopType.Yoyo && toLoop % 2 == 1 ? 1f - t : t);
			setter(tweenPlugin.Evaluate(this, eased, loopType == LoopType.Incremental ? toLoop : 0));
		}

		void Reset(float newDuration)
		{
			if (newDuration > 0f) duration = newDuration;
			tweenPlugin.SetChangeValue(this);
			m_ValuesSet = true;
			elapsed = 0f;
			completedLoops = 0;
			isComplete = false;
		}
	}

	public partial class DOTweenComponent : MonoBehaviour
	{
		void Update() => TweenManager.Update(UpdateType.Normal, Time.deltaTime, Time.unscaledDeltaTime);
		void LateUpdate() => TweenManager.Update(UpdateType.Late, Time.deltaTime, Time.unscaledDeltaTime);
		void FixedUpdate() => TweenManager.Update(UpdateType.Fixed, Time.fixedDeltaTime * Time.timeScale, Time.fixedDeltaTime);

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

		internal static DOTweenComponent Runner
		{
			get
			{
				if (s_Runner == null)
				{
					if ((object)s_Runner != null) Clear();
					var go = new GameObject("[DOTween]") { hideFlags = HideFlags.HideInHierarchy };
					UnityEngine.Object.DontDestroyOnLoad(go);
					s_Runner = go.AddComponent<DOTweenComponent>();
				}
				return s_Runner;
			}
		}

		internal static T Add<T>(T t) where T : Tween
		{
			_ = Runner;
			DOTween.initialized = true;
			s_Active.Add(t);
			bool isSequence = t is Sequence;
			t.isPlaying = DOTween.defaultAutoPlay == AutoPlay.All
				|| (isSequence ? DOTween.defaultAutoPlay == AutoPlay.AutoPlaySequences : DOTween.defaultAutoPlay == AutoPlay.AutoPlayTweeners);
			return t;
		}

		internal static void Remove(Tween t) => s_Active.Remove(t);

		internal static void Clear()
		{
			foreach (var t in s_Active.ToArray()) t.ClearSilently();
			s_Active.Clear();
		}

		internal static void Update(UpdateType type, float deltaTime, float unscaledDeltaTime)
		{
			if (s_Active.Count == 0) return;
			foreach (var t in s_Active.ToArray())
			{
				if (!t.active || t.updateType != type) continue;
				float dt = (t.isIndependentUpdate ? unscaledDeltaTime * DOTween.unscaledTimeScale : deltaTime) * DOTween.timeScale;
				if (!DOTween.useSafeMode) { t.Update(dt); continue; }
				try { t.Update(dt); }
				catch (Exception e)
				{
					Debug.LogWarning("DOTween: an error inside a tween was taken care of and the tween killed > " + e);
					t.DoKill();
				}
			}
		}
	}
}
