// Stand-in for DOTween's shortcuts (DG.Tweening.ShortcutExtensions): Transform, Material, Camera and control shortcuts over getter/setter lambdas.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public static partial class ShortcutExtensions
	{
		static T Target<T>(T t, object target) where T : Tween { t.target = target; return t; }

		static TweenerCore<Vector3, Vector3, VectorOptions> Axis(DOGetter<Vector3> g, DOSetter<Vector3> s, float endValue, float duration, AxisConstraint axis, bool snapping, object target)
		{
			var t = DOTween.ToAxis(g, s, endValue, duration, axis);
			t.plugOptions.snapping = snapping;
			return Target(t, target);
		}

		static TweenerCore<Vector3, Vector3, VectorOptions> Vec(DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 endValue, float duration, bool snapping, object target)
		{
			var t = DOTween.To(g, s, endValue, duration);
			t.plugOptions.snapping = snapping;
			return Target(t, target);
		}

		static TweenerCore<Quaternion, Vector3, QuaternionOptions> Rot(DOGetter<Quaternion> g, DOSetter<Quaternion> s, Vector3 endValue, float duration, RotateMode mode, object target)
		{
			var t = DOTween.To(g, s, endValue, duration);
			t.plugOptions.rotateMode = mode;
			return Target(t, target);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) => Vec(() => target.position, x => target.position = x, endValue, duration, snapping, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) => Axis(() => target.localPosition, x => target.localPosition = x, endValue, duration, AxisConstraint.X, snapping, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) => Axis(() => target.localPosition, x => target.localPosition = x, endValue, duration, AxisConstraint.Y, snapping, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false) => Axis(() => target.localPosition, x => target.localPosition = x, endValue, duration, AxisConstraint.Z, snapping, target);

		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Rot(() => target.rotation, x => target.rotation = x, endValue, duration, mode, target);

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration) => Vec(() => target.localScale, x => target.localScale = x, endValue, duration, false, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration) => DOScale(target, new Vector3(endValue, endValue, endValue), duration);

		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
			=> Target(DOTween.Punch(() => target.localScale, x => target.localScale = x, punch, duration, vibrato, elasticity), target);

		public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
	}
}
