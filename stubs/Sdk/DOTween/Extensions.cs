// Stand-in for DOTween's settings and control extensions (TweenSettingsExtensions, TweenExtensions).
using System.Threading.Tasks;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public static partial class TweenSettingsExtensions
	{
		public static T SetAutoKill<T>(this T t) where T : Tween => SetAutoKill(t, true);
		public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { if (t != null && t.sequenceParent == null) t.autoKill = autoKillOnCompletion; return t; }
		public static T SetId<T>(this T t, object objectId) where T : Tween { if (t != null) t.id = objectId; return t; }
		public static T SetId<T>(this T t, string stringId) where T : Tween { if (t != null) t.stringId = stringId; return t; }
		public static T SetId<T>(this T t, int intId) where T : Tween { if (t != null) t.intId = intId; return t; }
		public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null) t.target = target; return t; }
		public static T SetLink<T>(this T t, GameObject gameObject) where T : Tween => SetLink(t, gameObject, LinkBehaviour.KillOnDestroy);
		public static T SetLink<T>(this T t, GameObject gameObject, LinkBehaviour behaviour) where T : Tween { if (t != null) { t.linkTarget = gameObject; t.linkBehaviour = behaviour; } return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween => SetLoops(t, loops, t == null ? LoopType.Restart : t.loopType);

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			if (t == null || t.startupDone) return t;
			t.loops = loops < -1 || loops == 0 ? 1 : loops;
			if (t.sequenceParent != null && t.loops == -1) t.loops = 1;
			t.loopType = loopType;
			return t;
		}

		public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) { t.easeType = ease; t.customEase = null; } return t; }
		public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { if (t != null) { SetEase(t, ease); t.easeOvershootOrAmplitude = overshoot; } return t; }
		public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween { if (t != null) { SetEase(t, ease); t.easeOvershootOrAmplitude = amplitude; t.easePeriod = period; } return t; }

		public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
		{
			if (t != null) { t.easeType = Ease.INTERNAL_Custom; t.customEase = (time, duration, o, p) => animCurve.Evaluate(duration <= 0f ? 1f : time / duration); }
			return t;
		}

		public static T SetEase<T>(this T t, EaseFunction customEase) where T : Tween { if (t != null) { t.easeType = Ease.INTERNAL_Custom; t.customEase = customEase; } return t; }
		public static T SetRecyclable<T>(this T t) where T : Tween => SetRecyclable(t, true);
		public static T SetRecyclable<T>(this T t, bool recyclable) where T : Tween { if (t != null) t.isRecyclable = recyclable; return t; }
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween => SetUpdate(t, DOTween.defaultUpdateType, isIndependentUpdate);
		public static T SetUpdate<T>(this T t, UpdateType updateType) where T : Tween => SetUpdate(t, updateType, DOTween.defaultTimeScaleIndependent);
		public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate) where T : Tween { if (t != null) { t.updateType = updateType; t.isIndependentUpdate = isIndependentUpdate; } return t; }
		public static T SetInverted<T>(this T t) where T : Tween => t;
		public static T SetInverted<T>(this T t, bool inverted) where T : Tween => t;

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
		public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onPlay = action; return t; }
		public static T OnPause<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onPause = action; return t; }
		public static T OnRewind<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onRewind = action; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
		public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStepComplete = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onKill = action; return t; }
		public static T OnWaypointChange<T>(this T t, TweenCallback<int> action) where T : Tween { if (t != null) t.onWaypointChange = action; return t; }

		public static T SetAs<T>(this T t, Tween asTween) where T : Tween
		{
			if (t == null || asTween == null) return t;
			t.timeScale = asTween.timeScale;
			t.isBackwards = asTween.isBackwards;
			t.id = asTween.id;
			t.stringId = asTween.stringId;
			t.intId = asTween.intId;
			t.onStart = asTween.onStart;
			t.onPlay = asTween.onPlay;
			t.onRewind = asTween.onRewind;
			t.onUpdate = asTween.onUpdate;
			t.onStepComplete = asTween.onStepComplete;
			t.onComplete = asTween.onComplete;
			t.onKill = asTween.onKill;
			t.autoKill = asTween.autoKill;
			t.loops = asTween.loops;
			t.loopType = asTween.loopType;
			t.delay = asTween.delay;
			t.delayComplete = t.delay <= 0f;
			t.isRelative = asTween.isRelative;
			t.easeType = asTween.easeType;
			t.customEase = asTween.customEase;
			t.easeOvershootOrAmplitude = asTween.easeOvershootOrAmplitude;
			t.easePeriod = asTween.easePeriod;
			t.updateType = asTween.updateType;
			t.isIndependentUpdate = asTween.isIndependentUpdate;
			return t;
		}

		public static Sequence Append(this Sequence s, Tween t) => s?.DoInsert(s.duration, t);
		public static Sequence Prepend(this Sequence s, Tween t) => t == null || s == null ? s : s.Shift(t.delay + t.duration * (t.loops == -1 ? 1 : t.loops)).DoInsert(0f, t);
		public static Sequence Join(this Sequence s, Tween t) => s?.DoInsert(s.lastTweenInsertTime, t);
		public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s?.DoInsert(atPosition, t);
		public static Sequence AppendInterval(this Sequence s, float interval) { if (s != null) s.duration += interval; return s; }
		public static Sequence PrependInterval(this Sequence s, float interval) => s?.Shift(interval);
		public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s?.DoInsertCallback(s.duration, callback);
		public static Sequence PrependCallback(this Sequence s, TweenCallback callback) => s?.DoInsertCallback(0f, callback);
		public static Sequence JoinCallback(this Sequence s, TweenCallback callback) => s?.DoInsertCallback(s.lastTweenInsertTime, callback);
		public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) => s?.DoInsertCallback(atPosition, callback);

		public static T From<T>(this T t) where T : Tweener => From(t, true, false);
		public static T From<T>(this T t, bool isRelative) where T : Tweener => From(t, true, isRelative);
		public static T From<T>(this T t, bool setImmediately, bool isRelative) where T : Tweener { if (t != null && !t.startupDone) t.SetFrom(isRelative, setImmediately); return t; }

		public static TweenerCore<T1, T2, TPlugOptions> From<T1, T2, TPlugOptions>(this TweenerCore<T1, T2, TPlugOptions> t, T2 fromValue, bool setImmediately = true, bool isRelative = false)
			where TPlugOptions : struct, IPlugOptions
		{
			if (t != null && !t.startupDone) t.SetFrom(fromValue, isRelative, setImmediately);
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			if (t == null || t.startupDone) return t;
			t.delay = delay;
			t.elapsedDelay = 0f;
			t.delayComplete = delay <= 0f;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay, bool asPrependedIntervalIfSequence) where T : Tween
		{
			if (asPrependedIntervalIfSequence && t is Sequence s) { s.PrependInterval(delay); return t; }
			return SetDelay(t, delay);
		}

		public static T SetRelative<T>(this T t) where T : Tween => SetRelative(t, true);
		public static T SetRelative<T>(this T t, bool isRelative) where T : Tween { if (t != null && !t.isFrom && !t.startupDone) t.isRelative = isRelative; return t; }
		public static T SetSpeedBased<T>(this T t) where T : Tween => SetSpeedBased(t, true);
		public static T SetSpeedBased<T>(this T t, bool isSpeedBased) where T : Tween { if (t != null && t.sequenceParent == null && !t.startupDone) t.isSpeedBased = isSpeedBased; return t; }

		public static Tweener SetOptions(this TweenerCore<float, float, FloatOptions> t, bool snapping) { t.plugOptions.snapping = snapping; return t; }
		public static Tweener SetOptions(this TweenerCore<Vector2, Vector2, VectorOptions> t, bool snapping) { t.plugOptions.snapping = snapping; return t; }
		public static Tweener SetOptions(this TweenerCore<Vector2, Vector2, VectorOptions> t, AxisConstraint axisConstraint, bool snapping = false) { t.plugOptions.axisConstraint = axisConstraint; t.plugOptions.snapping = snapping; return t; }
		public static Tweener SetOptions(this TweenerCore<Vector3, Vector3, VectorOptions> t, bool snapping) { t.plugOptions.snapping = snapping; return t; }
		public static Tweener SetOptions(this TweenerCore<Vector3, Vector3, VectorOptions> t, AxisConstraint axisConstraint, bool snapping = false) { t.plugOptions.axisConstraint = axisConstraint; t.plugOptions.snapping = snapping; return t; }
		public static Tweener SetOptions(this TweenerCore<Vector4, Vector4, VectorOptions> t, bool snapping) { t.plugOptions.snapping = snapping; return t; }
		public static Tweener SetOptions(this TweenerCore<Vector4, Vector4, VectorOptions> t, AxisConstraint axisConstraint, bool snapping = false) { t.plugOptions.axisConstraint = axisConstraint; t.plugOptions.snapping = snapping; return t; }
		public static Tweener SetOptions(this TweenerCore<Color, Color, ColorOptions> t, bool alphaOnly) { t.plugOptions.alphaOnly = alphaOnly; return t; }
		public static Tweener SetOptions(this TweenerCore<Quaternion, Vector3, QuaternionOptions> t, bool useShortest360Route = true) { t.plugOptions.rotateMode = useShortest360Route ? RotateMode.Fast : RotateMode.FastBeyond360; return t; }
		public static Tweener SetOptions(this TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, bool snapping) { t.plugOptions.snapping = snapping; return t; }

		public static Tweener SetOptions(this TweenerCore<string, string, StringOptions> t, bool richTextEnabled, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
		{
			t.plugOptions.richTextEnabled = richTextEnabled;
			t.plugOptions.scrambleMode = scrambleMode;
			if (!string.IsNullOrEmpty(scrambleChars)) { t.plugOptions.scrambleMode = ScrambleMode.Custom; t.plugOptions.scrambledChars = scrambleChars.ToCharArray(); }
			return t;
		}
	}

	public static partial class TweenExtensions
	{
		public static void Complete(this Tween t) => Complete(t, false);
		public static void Complete(this Tween t, bool withCallbacks) { if (t != null && t.sequenceParent == null) t.DoComplete(withCallbacks); }
		public static void Flip(this Tween t) { if (t != null && t.active && t.sequenceParent == null) t.isBackwards = !t.isBackwards; }
		public static void ForceInit(this Tween t) { if (t != null && t.active && !t.startupDone) t.Startup(); }

		public static void Goto(this Tween t, float to, bool andPlay = false)
		{
			if (t == null || !t.active || t.sequenceParent != null) return;
			t.delayComplete = true;
			t.GotoFull(to);
			if (t.active) t.isPlaying = andPlay && !t.isComplete;
		}

		public static void GotoWithCallbacks(this Tween t, float to, bool andPlay = false) => Goto(t, to, andPlay);

		// Kill with complete=true first jumps to the end (calling OnComplete); tweens inside a sequence cannot be killed alone.
		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null || !t.active || t.sequenceParent != null) return;
			if (complete) t.DoComplete(false);
			t.DoKill();
		}

		public static void ManualUpdate(this Tween t, float deltaTime, float unscaledDeltaTime)
		{
			if (t != null && t.sequenceParent == null) t.Update(t.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
		}

		public static T Pause<T>(this T t) where T : Tween
		{
			if (t == null || !t.active || !t.isPlaying || t.sequenceParent != null) return t;
			t.isPlaying = false;
			t.onPause?.Invoke();
			return t;
		}

		public static T Play<T>(this T t) where T : Tween
		{
			if (t == null || !t.active || t.isPlaying || t.sequenceParent != null) return t;
			if (!t.isBackwards && t.isComplete) return t;
			if (t.isBackwards && t.startupDone && t.elapsed <= 0f) return t;
			t.isPlaying = true;
			if (t.playedOnce) t.onPlay?.Invoke();
			return t;
		}

		public static void PlayBackwards(this Tween t) { if (t != null && t.active) { t.isBackwards = true; t.Play(); } }
		public static void PlayForward(this Tween t) { if (t != null && t.active) { t.isBackwards = false; t.Play(); } }

		public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1f)
		{
			if (t == null || !t.active || t.sequenceParent != null) return;
			t.isBackwards = false;
			if (changeDelayTo >= 0f) t.delay = changeDelayTo;
			t.DoRewind(includeDelay);
			if (!t.active) return;
			t.isPlaying = true;
		}

		public static void Rewind(this Tween t, bool includeDelay = true)
		{
			if (t == null || !t.active || t.sequenceParent != null) return;
			t.isBackwards = false;
			t.DoRewind(includeDelay);
			if (!t.active) return;
			t.isPlaying = false;
			t.onRewind?.Invoke();
		}

		public static void SmoothRewind(this Tween t) => PlayBackwards(t);
		public static void TogglePause(this Tween t) { if (t == null) return; if (t.isPlaying) t.Pause(); else t.Play(); }

		public static int CompletedLoops(this Tween t) => t == null ? 0 : t.completedLoops;
		public static float Delay(this Tween t) => t == null ? 0f : t.delay;
		public static float ElapsedDelay(this Tween t) => t == null ? 0f : t.elapsedDelay;
		public static float Duration(this Tween t, bool includeLoops = true) => t == null ? 0f : includeLoops ? t.FullDuration : t.duration;
		public static float Elapsed(this Tween t, bool includeLoops = true) => t == null ? 0f : includeLoops ? t.elapsed : t.position;

		public static float ElapsedPercentage(this Tween t, bool includeLoops = true)
		{
			if (t == null) return 0f;
			bool whole = includeLoops && t.loops != -1;
			float d = whole ? t.FullDuration : t.duration;
			if (d <= 0f) return t.isComplete ? 1f : 0f;
			return (whole ? t.elapsed : t.position) / d;
		}

		public static float ElapsedDirectionalPercentage(this Tween t)
		{
			float p = ElapsedPercentage(t, false);
			return t != null && t.loopType == LoopType.Yoyo && t.completedLoops % 2 == 1 ? 1f - p : p;
		}

		public static bool IsActive(this Tween t) => t != null && t.active;
		public static bool IsBackwards(this Tween t) => t != null && t.isBackwards;
		public static bool IsComplete(this Tween t) => t != null && t.isComplete;
		public static bool IsInitialized(this Tween t) => t != null && t.startupDone;
		public static bool IsPlaying(this Tween t) => t != null && t.active && t.isPlaying;
		public static int Loops(this Tween t) => t == null ? 0 : t.loops;

		public static YieldInstruction WaitForCompletion(this Tween t) => TweenManager.StartWait(() => t.active && !t.isComplete);
		public static YieldInstruction WaitForRewind(this Tween t) => TweenManager.StartWait(() => t.active && (!t.playedOnce || t.elapsed > 0f));
		public static YieldInstruction WaitForKill(this Tween t) => TweenManager.StartWait(() => t.active);
		public static YieldInstruction WaitForElapsedLoops(this Tween t, int elapsedLoops) => TweenManager.StartWait(() => t.active && t.completedLoops < elapsedLoops);
		public static YieldInstruction WaitForPosition(this Tween t, float position) => TweenManager.StartWait(() => t.active && t.elapsed < position);
		public static YieldInstruction WaitForStart(this Tween t) => TweenManager.StartWait(() => t.active && !t.playedOnce);

		public static Task AsyncWaitForCompletion(this Tween t)
		{
			var tcs = new TaskCompletionSource<bool>();
			t.AddWaiter(tcs);
			return tcs.Task;
		}

		public static Task AsyncWaitForKill(this Tween t) => AsyncWaitForCompletion(t);
	}
}
