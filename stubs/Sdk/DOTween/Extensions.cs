// Stand-in for DOTween's settings and control extensions (TweenSettingsExtensions, TweenExtensions).
using System.Threading.Tasks;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public static partial class TweenSettingsExtensions
	{
		public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { if (t != null && t.sequenceParent == null) t.autoKill = autoKillOnCompletion; return t; }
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
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween => SetUpdate(t, DOTween.defaultUpdateType, isIndependentUpdate);
		public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate) where T : Tween { if (t != null) { t.updateType = updateType; t.isIndependentUpdate = isIndependentUpdate; } return t; }
		public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStepComplete = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }

		public static Sequence Append(this Sequence s, Tween t) => s?.DoInsert(s.duration, t);
		public static Sequence AppendInterval(this Sequence s, float interval) { if (s != null) s.duration += interval; return s; }

		public static T From<T>(this T t) where T : Tweener => From(t, true, false);
		public static T From<T>(this T t, bool setImmediately, bool isRelative) where T : Tweener { if (t != null && !t.startupDone) t.SetFrom(isRelative, setImmediately); return t; }

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			if (t == null || t.startupDone) return t;
			t.delay = delay;
			t.elapsedDelay = 0f;
			t.delayComplete = delay <= 0f;
			return t;
		}
	}

	public static partial class TweenExtensions
	{

		public static void Kill(this Tween t, bool complete = false)
		{
			if (t == null || !t.active || t.sequenceParent != null) return;
			if (complete) t.DoComplete(false);
			t.DoKill();
		}
	}
}
