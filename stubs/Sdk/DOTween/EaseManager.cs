// Stand-in for DOTween's easing (DG.Tweening.Core.Easing): the standard Penner formulas on normalized time, for the eases the game names.
using System;

namespace DG.Tweening.Core.Easing
{
	public static class EaseManager
	{
		const float s = 1.70158f;

		internal static float Evaluate(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
				case Ease.InBack: return t * t * ((s + 1f) * t - s);
				case Ease.OutBack: { float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
				default: return -t * (t - 2f);
			}
		}
	}
}
