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
		public static bool useSafeMode = true;
		public static float timeScale = 1f;
		public static float unscaledTimeScale = 1f;
		public static AutoPlay defaultAutoPlay = AutoPlay.All;
		public static UpdateType defaultUpdateType = UpdateType.Normal;
		public static bool defaultTimeScaleIndependent;
		public static Ease defaultEaseType = Ease.OutQuad;
		public static float defaultEaseOvershootOrAmplitude = 1.70158f;
		public static float defaultEasePeriod;
		public static bool defaultAutoKill = true;
		public static LoopType defaultLoopType = LoopType.Restart;
		public static bool initialized { get; internal set; }

		internal static TweenerCore<T1, T2, TO> Make<T1, T2, TO>(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, TweenPlugin<T1, T2, TO> plugin)
			where TO : struct, IPlugOptions
			=> TweenManager.Add(new TweenerCore<T1, T2, TO>(getter, setter, endValue, duration, plugin));

		public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) => Make(getter, setter, endValue, duration, FloatPlugin.Instance);
		public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) => Make(getter, setter, endValue, duration, Vector3Plugin.Instance);
		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> To(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration) => Make(getter, setter, endValue, duration, QuaternionPlugin.Instance);
		public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) => Make(getter, setter, endValue, duration, ColorPlugin.Instance);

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

		public static Sequence Sequence() => TweenManager.Add(new Sequence());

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
	}

	public static partial class DOVirtual
	{

		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
			=> DOTween.Sequence().AppendInterval(delay).OnStepComplete(callback).SetUpdate(UpdateType.Normal, ignoreTimeScale).SetAutoKill(true);
	}
}
