// Stand-in for DOTween's value plugins (DG.Tweening.Plugins): how each value type is read, changed and set.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Plugins.Core
{
	internal abstract class TweenPlugin<T1, T2, TO> where TO : struct, IPlugOptions
	{
		public abstract T2 ConvertToStartValue(TweenerCore<T1, T2, TO> t, T1 value);
		public abstract T2 Add(T2 a, T2 b);
		public abstract void SetChangeValue(TweenerCore<T1, T2, TO> t);
		public abstract T1 Evaluate(TweenerCore<T1, T2, TO> t, float eased, int increments);
		public virtual void SetRelativeEndValue(TweenerCore<T1, T2, TO> t) => t.endValue = Add(t.startValue, t.endValue);
		public virtual float GetSpeedBasedDuration(TweenerCore<T1, T2, TO> t, float unitsXSecond) => 1f / Math.Abs(unitsXSecond);
	}

	internal sealed class FloatPlugin : TweenPlugin<float, float, FloatOptions>
	{
		public static readonly FloatPlugin Instance = new FloatPlugin();
		public override float ConvertToStartValue(TweenerCore<float, float, FloatOptions> t, float value) => value;
		public override float Add(float a, float b) => a + b;
		public override void SetChangeValue(TweenerCore<float, float, FloatOptions> t) => t.changeValue = t.endValue - t.startValue;
		public override float GetSpeedBasedDuration(TweenerCore<float, float, FloatOptions> t, float unitsXSecond) => Math.Abs(t.changeValue / unitsXSecond);
		public override float Evaluate(TweenerCore<float, float, FloatOptions> t, float eased, int inc)
		{
			float v = t.startValue + t.changeValue * (eased + inc);
			return t.plugOptions.snapping ? (float)Math.Round(v) : v;
		}
	}

	internal sealed class Vector3Plugin : TweenPlugin<Vector3, Vector3, VectorOptions>
	{
		public static readonly Vector3Plugin Instance = new Vector3Plugin();
		public override Vector3 ConvertToStartValue(TweenerCore<Vector3, Vector3, VectorOptions> t, Vector3 value) => value;
		public override Vector3 Add(Vector3 a, Vector3 b) => a + b;
		public override void SetChangeValue(TweenerCore<Vector3, Vector3, VectorOptions> t) => t.changeValue = t.endValue - t.startValue;
		public override float GetSpeedBasedDuration(TweenerCore<Vector3, Vector3, VectorOptions> t, float unitsXSecond) => t.changeValue.magnitude / unitsXSecond;
		public override Vector3 Evaluate(TweenerCore<Vector3, Vector3, VectorOptions> t, float eased, int inc)
		{
			Vector3 v = t.startValue + t.changeValue * (eased + inc);
			if (t.plugOptions.snapping) v = new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
			switch (t.plugOptions.axisConstraint)
			{
				case AxisConstraint.X: { var cur = t.getter(); cur.x = v.x; return cur; }
				case AxisConstraint.Y: { var cur = t.getter(); cur.y = v.y; return cur; }
				case AxisConstraint.Z: { var cur = t.getter(); cur.z = v.z; return cur; }
				default: return v;
			}
		}
	}

	internal sealed class ColorPlugin : TweenPlugin<Color, Color, ColorOptions>
	{
		public static readonly ColorPlugin Instance = new ColorPlugin();
		public override Color ConvertToStartValue(TweenerCore<Color, Color, ColorOptions> t, Color value) => value;
		public override Color Add(Color a, Color b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a);
		public override void SetChangeValue(TweenerCore<Color, Color, ColorOptions> t)
		{
			Color s = t.startValue, e = t.endValue;
			t.changeValue = new Color(e.r - s.r, e.g - s.g, e.b - s.b, e.a - s.a);
		}
		public override Color Evaluate(TweenerCore<Color, Color, ColorOptions> t, float eased, int inc)
		{
			float k = eased + inc;
			Color s = t.startValue, c = t.changeValue;
			if (t.plugOptions.alphaOnly)
			{
				var cur = t.getter();
				cur.a = s.a + c.a * k;
				return cur;
			}
			return new Color(s.r + c.r * k, s.g + c.g * k, s.b + c.b * k, s.a + c.a * k);
		}
	}

	internal sealed class QuaternionPlugin : TweenPlugin<Quaternion, Vector3, QuaternionOptions>
	{
		public static readonly QuaternionPlugin Instance = new QuaternionPlugin();

		public override Vector3 ConvertToStartValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, Quaternion value)
		{
			t.plugOptions.startRotation = value;
			return value.eulerAngles;
		}

		public override Vector3 Add(Vector3 a, Vector3 b) => a + b;

		public override void SetRelativeEndValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t)
		{
			if (t.plugOptions.rotateMode == RotateMode.Fast || t.plugOptions.rotateMode == RotateMode.FastBeyond360) t.endValue = t.startValue + t.endValue;
		}

		static float Shortest(float d) => ((d + 180f) % 360f + 360f) % 360f - 180f;

		public override void SetChangeValue(TweenerCore<Quaternion, Vector3, QuaternionOptions> t)
		{
			switch (t.plugOptions.rotateMode)
			{
				case RotateMode.Fast when !t.isRelative:
					Vector3 d = t.endValue - t.startValue;
					t.changeValue = new Vector3(Shortest(d.x), Shortest(d.y), Shortest(d.z));
					break;
				case RotateMode.WorldAxisAdd:
				case RotateMode.LocalAxisAdd:
					t.changeValue = t.endValue;
					break;
				default:
					t.changeValue = t.endValue - t.startValue;
					break;
			}
		}

		public override float GetSpeedBasedDuration(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, float unitsXSecond) => t.changeValue.magnitude / unitsXSecond;

		public override Quaternion Evaluate(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, float eased, int inc)
		{
			Vector3 delta = t.changeValue * (eased + inc);
			switch (t.plugOptions.rotateMode)
			{
				case RotateMode.LocalAxisAdd: return t.plugOptions.startRotation * Quaternion.Euler(delta);
				case RotateMode.WorldAxisAdd: return Quaternion.Euler(delta) * t.plugOptions.startRotation;
				default: return Quaternion.Euler(t.startValue + delta);
			}
		}
	}

	internal sealed class OffsetCurvePlugin : TweenPlugin<Vector3, Vector3[], Vector3ArrayOptions>
	{
		public static readonly OffsetCurvePlugin Instance = new OffsetCurvePlugin();
		public override Vector3[] ConvertToStartValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, Vector3 value) => new[] { value };
		public override Vector3[] Add(Vector3[] a, Vector3[] b) => a;
		public override void SetRelativeEndValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t) { }
		public override void SetChangeValue(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t) => t.changeValue = t.endValue;
		public override Vector3 Evaluate(TweenerCore<Vector3, Vector3[], Vector3ArrayOptions> t, float eased, int inc)
		{
			Vector3 start = t.startValue != null && t.startValue.Length > 0 ? t.startValue[0] : t.getter();
			Vector3 v = start + t.plugOptions.offset(Math.Max(0f, Math.Min(1f, eased)));
			if (t.plugOptions.snapping) v = new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
			return v;
		}
	}
}
