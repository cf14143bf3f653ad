// Stand-in for DOTween's easing (DG.Tweening.Core.Easing): the standard Penner formulas on normalized time.
using System;

namespace DG.Tweening.Core.Easing
{
	public static class EaseManager
	{
		const float PiOver2 = (float)(Math.PI * 0.5);
		const float TwoPi = (float)(Math.PI * 2);

		internal static float Evaluate(Ease ease, float t, float s, float period)
		{
			switch (ease)
			{
				case Ease.Unset: return Evaluate(DOTween.defaultEaseType == Ease.Unset ? Ease.OutQuad : DOTween.defaultEaseType, t, s, period);
				case Ease.Linear: return t;
				case Ease.InSine: return 1f - (float)Math.Cos(t * PiOver2);
				case Ease.OutSine: return (float)Math.Sin(t * PiOver2);
				case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
				case Ease.InQuad: return t * t;
				case Ease.OutQuad: return -t * (t - 2f);
				case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : -0.5f * ((2f * t - 1f) * (2f * t - 3f) - 1f);
				case Ease.InCubic: return t * t * t;
				case Ease.OutCubic: { float u = t - 1f; return u * u * u + 1f; }
				case Ease.InOutCubic: { float u = t * 2f; if (u < 1f) return 0.5f * u * u * u; u -= 2f; return 0.5f * (u * u * u + 2f); }
				case Ease.InQuart: return t * t * t * t;
				case Ease.OutQuart: { float u = t - 1f; return -(u * u * u * u - 1f); }
				case Ease.InOutQuart: { float u = t * 2f; if (u < 1f) return 0.5f * u * u * u * u; u -= 2f; return -0.5f * (u * u * u * u - 2f); }
				case Ease.InQuint: return t * t * t * t * t;
				case Ease.OutQuint: { float u = t - 1f; return u * u * u * u * u + 1f; }
				case Ease.InOutQuint: { float u = t * 2f; if (u < 1f) return 0.5f * u * u * u * u * u; u -= 2f; return 0.5f * (u * u * u * u * u + 2f); }
				case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1f));
				case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
				case Ease.InOutExpo:
					if (t <= 0f) return 0f;
					if (t >= 1f) return 1f;
					if (t < 0.5f) return 0.5f * (float)Math.Pow(2, 10 * (t * 2f - 1f));
					return 0.5f * (2f - (float)Math.Pow(2, -10 * (t * 2f - 1f)));
				case Ease.InCirc: return -((float)Math.Sqrt(1f - t * t) - 1f);
				case Ease.OutCirc: { float u = t - 1f; return (float)Math.Sqrt(1f - u * u); }
				case Ease.InOutCirc: { float u = t * 2f; if (u < 1f) return -0.5f * ((float)Math.Sqrt(1f - u * u) - 1f); u -= 2f; return 0.5f * ((float)Math.Sqrt(1f - u * u) + 1f); }
				case Ease.InBack: return t * t * ((s + 1f) * t - s);
				case Ease.OutBack: { float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
				case Ease.InOutBack:
				{
					float k = s * 1.525f, u = t * 2f;
					if (u < 1f) return 0.5f * (u * u * ((k + 1f) * u - k));
					u -= 2f;
					return 0.5f * (u * u * ((k + 1f) * u + k) + 2f);
				}
				case Ease.InBounce: return 1f - Bounce(1f - t);
				case Ease.OutBounce: return Bounce(t);
				case Ease.InOutBounce: return t < 0.5f ? (1f - Bounce(1f - t * 2f)) * 0.5f : Bounce(t * 2f - 1f) * 0.5f + 0.5f;
				case Ease.InElastic: return Elastic(t, s, period, false);
				case Ease.OutElastic: return Elastic(t, s, period, true);
				case Ease.InOutElastic:
				{
					if (t <= 0f) return 0f;
					if (t >= 1f) return 1f;
					float p = period == 0f ? 0.3f * 1.5f : period, a = s, k;
					if (a < 1f) { a = 1f; k = p / 4f; } else k = p / TwoPi * (float)Math.Asin(1f / a);
					float u = t * 2f - 1f;
					if (u < 0f) return -0.5f * (a * (float)Math.Pow(2, 10 * u) * (float)Math.Sin((u - k) * TwoPi / p));
					return a * (float)Math.Pow(2, -10 * u) * (float)Math.Sin((u - k) * TwoPi / p) * 0.5f + 1f;
				}
				case Ease.INTERNAL_Zero: return 1f;
				default: return -t * (t - 2f);
			}
		}

		static float Bounce(float t)
		{
			if (t < 1f / 2.75f) return 7.5625f * t * t;
			if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
			if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}

		static float Elastic(float t, float amplitude, float period, bool outward)
		{
			if (t <= 0f) return 0f;
			if (t >= 1f) return 1f;
			float p = period == 0f ? 0.3f : period, a = amplitude, k;
			if (a < 1f) { a = 1f; k = p / 4f; } else k = p / TwoPi * (float)Math.Asin(1f / a);
			if (outward) return a * (float)Math.Pow(2, -10 * t) * (float)Math.Sin((t - k) * TwoPi / p) + 1f;
			float u = t - 1f;
			return -(a * (float)Math.Pow(2, 10 * u) * (float)Math.Sin((u - k) * TwoPi / p));
		}
	}
}
