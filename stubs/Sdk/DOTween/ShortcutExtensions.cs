// Stand-in for DOTween's shortcuts (DG.Tweening.ShortcutExtensions): Transform and control shortcuts over getter/setter lambdas.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static partial class ShortcutExtensions
	{
		static Vector3 Lerp(Vector3 a, Vector3 b, float k) => a + (b - a) * k;
		static float Shortest(float d) => ((d + 180f) % 360f + 360f) % 360f - 180f;

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) => DOTween.Make(() => target.position, x => target.position = x, endValue, duration, Lerp, target);
		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) => DOTween.Make(() => target.localPosition.x, x => { var p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration, Mathf.LerpUnclamped, target);
		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) => DOTween.Make(() => target.localPosition.y, x => { var p = target.localPosition; p.y = x; target.localPosition = p; }, endValue, duration, Mathf.LerpUnclamped, target);
		public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration) => DOTween.Make(() => target.localPosition.z, x => { var p = target.localPosition; p.z = x; target.localPosition = p; }, endValue, duration, Mathf.LerpUnclamped, target);

		/// <summary>
		/// The mode argument is ignored, and every axis takes the shortest path, as the real Fast
		/// mode does; the real FastBeyond360 and relative modes can turn further.
		/// </summary>
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
			=> DOTween.Make(() => target.rotation.eulerAngles, x => target.rotation = Quaternion.Euler(x), endValue, duration, (a, b, k) => { var d = b - a; return a + new Vector3(Shortest(d.x), Shortest(d.y), Shortest(d.z)) * k; }, target);

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) => DOTween.Make(() => target.localScale, x => target.localScale = x, endValue, duration, Lerp, target);
		public static Tweener DOScale(this Transform target, float endValue, float duration) => DOScale(target, new Vector3(endValue, endValue, endValue), duration);

		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
		{
			int swings = Math.Max(1, (int)(vibrato * duration));
			elasticity = Mathf.Clamp01(elasticity);
			return DOTween.Make(() => target.localScale, x => target.localScale = x, punch, duration, (a, _, p) =>
			{
				float s = (float)Math.Sin(p * Math.PI * swings) * (1f - p);
				return a + punch * (s < 0f ? s * elasticity : s);
			}, target).SetEase(Ease.Linear);
		}

		public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
	}
}
