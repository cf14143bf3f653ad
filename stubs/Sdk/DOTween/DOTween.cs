// Stand-in for DOTween's static API (DG.Tweening.DOTween, DOVirtual): creating, finding and controlling tweens.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public static partial class DOTween
	{
		public static readonly string Version = "1.2.765";
		public static bool useSafeMode = true;
		public static bool showUnityEditorReport;
		public static float timeScale = 1f;
		public static float unscaledTimeScale = 1f;
		public static bool useSmoothDeltaTime;
		public static float maxSmoothUnscaledTime = 0.15f;
		public static LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly;
		public static bool drawGizmos = true;
		public static bool debugMode;
		public static bool debugStoreTargetId = true;
		public static bool defaultRecyclable;
		public static AutoPlay defaultAutoPlay = AutoPlay.All;
		public static UpdateType defaultUpdateType = UpdateType.Normal;
		public static bool defaultTimeScaleIndependent;
		public static Ease defaultEaseType = Ease.OutQuad;
		public static float defaultEaseOvershootOrAmplitude = 1.70158f;
		public static float defaultEasePeriod;
		public static bool defaultAutoKill = true;
		public static LoopType defaultLoopType = LoopType.Restart;
		public static bool initialized { get; internal set; }

		sealed class Init_ : IDOTweenInit
		{
			public IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity) => this;
		}

		static readonly Init_ s_Init = new Init_();

		public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
		{
			if (recycleAllByDefault.HasValue) defaultRecyclable = recycleAllByDefault.Value;
			if (useSafeMode.HasValue) DOTween.useSafeMode = useSafeMode.Value;
			if (logBehaviour.HasValue) DOTween.logBehaviour = logBehaviour.Value;
			initialized = true;
			_ = TweenManager.Runner;
			return s_Init;
		}

		public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity) { }
		public static void Clear(bool destroy = false) => TweenManager.Clear();
		public static void ClearCachedTweens() { }
		public static int Validate() => 0;
		public static void ManualUpdate(float deltaTime, float unscaledDeltaTime) => TweenManager.Update(UpdateType.Manual, deltaTime, unscaledDeltaTime);

		internal static TweenerCore<T1, T2, TO> Make<T1, T2, TO>(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, TweenPlugin<T1, T2, TO> plugin)
			where TO : struct, IPlugOptions
			=> TweenManager.Add(new TweenerCore<T1, T2, TO>(getter, setter, endValue, duration, plugin));

		public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) => Make(getter, setter, endValue, duration, FloatPlugin.Instance);
		public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) => Make(getter, setter, endValue, duration, IntPlugin.Instance);
		public static TweenerCore<string, string, StringOptions> To(DOGetter<string> getter, DOSetter<string> setter, string endValue, float duration) => Make(getter, setter, endValue, duration, StringPlugin.Instance);
		public static TweenerCore<Vector2, Vector2, VectorOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration) => Make(getter, setter, endValue, duration, Vector2Plugin.Instance);
		public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) => Make(getter, setter, endValue, duration, Vector3Plugin.Instance);
		public static TweenerCore<Vector4, Vector4, VectorOptions> To(DOGetter<Vector4> getter, DOSetter<Vector4> setter, Vector4 endValue, float duration) => Make(getter, setter, endValue, duration, Vector4Plugin.Instance);
		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> To(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration) => Make(getter, setter, endValue, duration, QuaternionPlugin.Instance);
		public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) => Make(getter, setter, endValue, duration, ColorPlugin.Instance);

		// The "virtual" float tween: it starts at startValue and only calls the setter.
		public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
		{
			float v = startValue;
			return To(() => v, x => { v = x; setter(x); }, endValue, duration);
		}

		public static TweenerCore<Color, Color, ColorOptions> ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
		{
			var t = To(getter, setter, new Color(0f, 0f, 0f, endValue), duration);
			t.plugOptions.alphaOnly = true;
			return t;
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> ToAxis(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float endValue, float duration, AxisConstraint axisConstraint = AxisConstraint.X)
		{
			var end = axisConstraint == AxisConstraint.Y ? new Vector3(0f, endValue, 0f) : axisConstraint == AxisConstraint.Z ? new Vector3(0f, 0f, endValue) : new Vector3(endValue, 0f, 0f);
			var t = To(getter, setter, end, duration);
			t.plugOptions.axisConstraint = axisConstraint == AxisConstraint.None ? AxisConstraint.X : axisConstraint;
			return t;
		}

		internal static TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> Curve(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, Func<float, Vector3> offset)
		{
			var t = Make(getter, setter, new Vector3[0], duration, OffsetCurvePlugin.Instance);
			t.plugOptions.offset = offset;
			t.easeType = Ease.Linear;
			return t;
		}

		static readonly System.Random s_Random = new System.Random();

		// Punch: a damped oscillation towards the punch direction (elasticity scales the swings back), ending where it started.
		public static TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> Punch(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 direction, float duration, int vibrato = 10, float elasticity = 1f)
		{
			int swings = Math.Max(1, (int)(vibrato * duration));
			elasticity = Mathf.Clamp01(elasticity);
			return Curve(getter, setter, duration, p =>
			{
				float s = (float)Math.Sin(p * Math.PI * swings) * (1f - p);
				return direction * (s < 0f ? s * elasticity : s);
			});
		}

		public static TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> Shake(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, float strength = 3f, int vibrato = 10, float randomness = 90f, bool ignoreZAxis = true, bool fadeOut = true)
			=> Shake(getter, setter, duration, new Vector3(strength, strength, strength), vibrato, randomness, ignoreZAxis, fadeOut);

		// Shake: random points (within strength) visited in turn, fading out when asked, ending where it started.
		public static TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> Shake(DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool ignoreZAxis = true, bool fadeOut = true)
		{
			int n = Math.Max(2, (int)(vibrato * duration));
			var points = new Vector3[n + 1];
			for (int i = 1; i < n; i++)
				points[i] = new Vector3(
					strength.x * (float)(s_Random.NextDouble() * 2 - 1),
					strength.y * (float)(s_Random.NextDouble() * 2 - 1),
					ignoreZAxis ? 0f : strength.z * (float)(s_Random.NextDouble() * 2 - 1));
			return Curve(getter, setter, duration, p =>
			{
				float f = p * n;
				int i = Math.Min(n - 1, (int)f);
				Vector3 a = points[i], b = points[i + 1];
				return (a + (b - a) * (f - i)) * (fadeOut ? 1f - p : 1f);
			});
		}

		public static Sequence Sequence() => TweenManager.Add(new Sequence());

		public static Sequence Sequence(object target)
		{
			var s = Sequence();
			s.target = target;
			return s;
		}

		static bool Matches(Tween t, object targetOrId)
		{
			if (targetOrId == null) return false;
			if (Equals(t.target, targetOrId) || Equals(t.id, targetOrId)) return true;
			if (targetOrId is string s) return t.stringId == s;
			if (targetOrId is int i) return t.intId == i;
			return false;
		}

		static int Each(Func<Tween, bool> filter, Action<Tween> action)
		{
			int count = 0;
			foreach (var t in TweenManager.s_Active.ToArray())
			{
				if (!t.active || !filter(t)) continue;
				action(t);
				count++;
			}
			return count;
		}

		public static int Kill(object targetOrId, bool complete = false) => Each(t => Matches(t, targetOrId), t => t.Kill(complete));
		public static int Kill(object target, object id, bool complete = false) => Each(t => Equals(t.target, target) && Matches(t, id), t => t.Kill(complete));
		public static int KillAll(bool complete = false) => Each(t => true, t => t.Kill(complete));

		public static int KillAll(bool complete, params object[] idsOrTargetsToExclude)
			=> Each(t => Array.TrueForAll(idsOrTargetsToExclude ?? new object[0], o => !Matches(t, o)), t => t.Kill(complete));

		public static int Complete(object targetOrId, bool withCallbacks = false) => Each(t => Matches(t, targetOrId), t => t.Complete(withCallbacks));
		public static int CompleteAll(bool withCallbacks = false) => Each(t => true, t => t.Complete(withCallbacks));
		public static int Flip(object targetOrId) => Each(t => Matches(t, targetOrId), t => t.Flip());
		public static int FlipAll() => Each(t => true, t => t.Flip());
		public static int Goto(object targetOrId, float to, bool andPlay = false) => Each(t => Matches(t, targetOrId), t => t.Goto(to, andPlay));
		public static int GotoAll(float to, bool andPlay = false) => Each(t => true, t => t.Goto(to, andPlay));
		public static int Pause(object targetOrId) => Each(t => Matches(t, targetOrId) && t.isPlaying, t => t.Pause());
		public static int PauseAll() => Each(t => t.isPlaying, t => t.Pause());
		public static int Play(object targetOrId) => Each(t => Matches(t, targetOrId) && !t.isPlaying, t => t.Play());
		public static int PlayAll() => Each(t => !t.isPlaying, t => t.Play());
		public static int PlayBackwards(object targetOrId) => Each(t => Matches(t, targetOrId), t => t.PlayBackwards());
		public static int PlayBackwardsAll() => Each(t => true, t => t.PlayBackwards());
		public static int PlayForward(object targetOrId) => Each(t => Matches(t, targetOrId), t => t.PlayForward());
		public static int PlayForwardAll() => Each(t => true, t => t.PlayForward());
		public static int Restart(object targetOrId, bool includeDelay = true, float changeDelayTo = -1f) => Each(t => Matches(t, targetOrId), t => t.Restart(includeDelay, changeDelayTo));
		public static int RestartAll(bool includeDelay = true) => Each(t => true, t => t.Restart(includeDelay));
		public static int Rewind(object targetOrId, bool includeDelay = true) => Each(t => Matches(t, targetOrId), t => t.Rewind(includeDelay));
		public static int RewindAll(bool includeDelay = true) => Each(t => true, t => t.Rewind(includeDelay));
		public static int SmoothRewind(object targetOrId) => Each(t => Matches(t, targetOrId), t => t.SmoothRewind());
		public static int SmoothRewindAll() => Each(t => true, t => t.SmoothRewind());
		public static int TogglePause(object targetOrId) => Each(t => Matches(t, targetOrId), t => t.TogglePause());
		public static int TogglePauseAll() => Each(t => true, t => t.TogglePause());

		public static bool IsTweening(object targetOrId, bool alsoCheckIfIsPlaying = false)
			=> Each(t => Matches(t, targetOrId) && (!alsoCheckIfIsPlaying || t.isPlaying), t => { }) > 0;

		public static int TotalActiveTweens() => TweenManager.s_Active.Count;
		public static int TotalActiveTweeners() => Each(t => t is Tweener, t => { });
		public static int TotalActiveSequences() => Each(t => t is Sequence, t => { });
		public static int TotalPlayingTweens() => Each(t => t.isPlaying, t => { });
		public static int TotalTweensById(object id, bool playingOnly = false) => Each(t => Matches(t, id) && (!playingOnly || t.isPlaying), t => { });

		static List<Tween> Collect(Func<Tween, bool> filter, List<Tween> fillableList)
		{
			var list = fillableList ?? new List<Tween>();
			list.Clear();
			Each(filter, list.Add);
			return list.Count == 0 && fillableList == null ? null : list;
		}

		public static List<Tween> PlayingTweens(List<Tween> fillableList = null) => Collect(t => t.isPlaying, fillableList);
		public static List<Tween> PausedTweens(List<Tween> fillableList = null) => Collect(t => !t.isPlaying, fillableList);
		public static List<Tween> TweensById(object id, bool playingOnly = false, List<Tween> fillableList = null) => Collect(t => Matches(t, id) && (!playingOnly || t.isPlaying), fillableList);
		public static List<Tween> TweensByTarget(object target, bool playingOnly = false, List<Tween> fillableList = null) => Collect(t => Equals(t.target, target) && (!playingOnly || t.isPlaying), fillableList);
	}

	public static partial class DOVirtual
	{
		public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
		{
			float v = from;
			return DOTween.To(() => v, x => v = x, to, duration).OnUpdate(() => onVirtualUpdate(v));
		}

		public static Tweener Int(int from, int to, float duration, TweenCallback<int> onVirtualUpdate)
		{
			int v = from;
			return DOTween.To(() => v, x => v = x, to, duration).OnUpdate(() => onVirtualUpdate(v));
		}

		public static Tweener Vector2(Vector2 from, Vector2 to, float duration, TweenCallback<Vector2> onVirtualUpdate)
		{
			Vector2 v = from;
			return DOTween.To(() => v, x => v = x, to, duration).OnUpdate(() => onVirtualUpdate(v));
		}

		public static Tweener Vector3(Vector3 from, Vector3 to, float duration, TweenCallback<Vector3> onVirtualUpdate)
		{
			Vector3 v = from;
			return DOTween.To(() => v, x => v = x, to, duration).OnUpdate(() => onVirtualUpdate(v));
		}

		public static Tweener Color(Color from, Color to, float duration, TweenCallback<Color> onVirtualUpdate)
		{
			Color v = from;
			return DOTween.To(() => v, x => v = x, to, duration).OnUpdate(() => onVirtualUpdate(v));
		}

		public static float EasedValue(float from, float to, float lifetimePercentage, Ease easeType)
			=> from + (to - from) * EaseManager.Evaluate(easeType, lifetimePercentage, DOTween.defaultEaseOvershootOrAmplitude, DOTween.defaultEasePeriod);

		public static float EasedValue(float from, float to, float lifetimePercentage, Ease easeType, float overshoot)
			=> from + (to - from) * EaseManager.Evaluate(easeType, lifetimePercentage, overshoot, DOTween.defaultEasePeriod);

		public static float EasedValue(float from, float to, float lifetimePercentage, Ease easeType, float amplitude, float period)
			=> from + (to - from) * EaseManager.Evaluate(easeType, lifetimePercentage, amplitude, period);

		public static float EasedValue(float from, float to, float lifetimePercentage, AnimationCurve easeCurve)
			=> from + (to - from) * easeCurve.Evaluate(lifetimePercentage);

		// An empty sequence of the given length whose step completion calls the callback (as DOTween builds it).
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
			=> DOTween.Sequence().AppendInterval(delay).OnStepComplete(callback).SetUpdate(UpdateType.Normal, ignoreTimeScale).SetAutoKill(true);
	}
}
