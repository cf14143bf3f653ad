// Stand-in for DOTween's settings extensions (TweenSettingsExtensions).
namespace DG.Tweening
{
	public static partial class TweenSettingsExtensions
	{
		public static T SetLoops<T>(this T t, int loops) where T : Tween { if (!t.startupDone) t.loops = loops < -1 || loops == 0 ? 1 : loops; return t; }
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.easeType = ease; return t; }
		public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { if (!t.startupDone) t.delay = delay; return t; }
		public static T From<T>(this T t) where T : Tweener { if (!t.startupDone) t.SetFrom(); return t; }

		public static Sequence Append(this Sequence s, Tween t)
		{
			TweenManager.s_Active.Remove(t);
			t.sequenceParent = s;
			t.autoKill = false;
			// The child's delay is never applied, since the sequence drives it through GotoFull;
			// real DOTween shifts the child's start by that delay.
			s.items.Add((s.duration, t));
			s.duration += t.duration * t.loops;
			return s;
		}
	}
}
