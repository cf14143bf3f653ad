// Stand-in for DOTween's static API (DG.Tweening.DOTween, DOVirtual): creating, finding and controlling tweens.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static partial class DOTween
	{
		public static Ease defaultEaseType = Ease.OutQuad;

		internal static TweenerCore<T> Make<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, object target = null)
			=> TweenManager.Add(new TweenerCore<T>(getter, setter, endValue, duration, lerp) { target = target });

		public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration) => Make(() => startValue, setter, endValue, duration, Mathf.LerpUnclamped);
		public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration, object target = null)
			=> Make(() => getter().a, a => { var c = getter(); c.a = a; setter(c); }, endValue, duration, Mathf.LerpUnclamped, target);

		public static Sequence Sequence() => TweenManager.Add(new Sequence());

		/// <summary>
		/// This matches only a tween's target, unlike DOTween, which also kills tweens whose id
		/// matches.
		/// </summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			int count = 0;
			foreach (var t in TweenManager.s_Active.ToArray())
				if (t.active && targetOrId != null && Equals(t.target, targetOrId)) { t.Kill(complete); count++; }
			return count;
		}
	}

	public static partial class DOVirtual
	{
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			var s = DOTween.Sequence().OnComplete(callback).SetUpdate(ignoreTimeScale);
			s.duration = delay;
			return s;
		}
	}
}
