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

		// ---- Transform
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) => Vec(() => target.position, x => target.position = x, endValue, duration, snapping, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) => Axis(() => target.position, x => target.position = x, endValue, duration, AxisConstraint.X, snapping, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) => Axis(() => target.position, x => target.position = x, endValue, duration, AxisConstraint.Y, snapping, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveZ(this Transform target, float endValue, float duration, bool snapping = false) => Axis(() => target.position, x => target.position = x, endValue, duration, AxisConstraint.Z, snapping, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) => Vec(() => target.localPosition, x => target.localPosition = x, endValue, duration, snapping, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) => Axis(() => target.localPosition, x => target.localPosition = x, endValue, duration, AxisConstraint.X, snapping, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) => Axis(() => target.localPosition, x => target.localPosition = x, endValue, duration, AxisConstraint.Y, snapping, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false) => Axis(() => target.localPosition, x => target.localPosition = x, endValue, duration, AxisConstraint.Z, snapping, target);

		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Rot(() => target.rotation, x => target.rotation = x, endValue, duration, mode, target);
		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Rot(() => target.localRotation, x => target.localRotation = x, endValue, duration, mode, target);

		public static TweenerCore<Quaternion, Quaternion, NoOptions> DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
			=> Target(DOTween.Make(() => target.rotation, x => target.rotation = x, endValue, duration, DG.Tweening.Plugins.Core.PureQuaternionPlugin.Instance), target);

		public static TweenerCore<Quaternion, Quaternion, NoOptions> DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
			=> Target(DOTween.Make(() => target.localRotation, x => target.localRotation = x, endValue, duration, DG.Tweening.Plugins.Core.PureQuaternionPlugin.Instance), target);

		public static TweenerCore<Quaternion, Quaternion, NoOptions> DOLookAt(this Transform target, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null)
		{
			Vector3 dir = towards - target.position;
			if (axisConstraint == AxisConstraint.X) dir.x = 0f;
			else if (axisConstraint == AxisConstraint.Y) dir.y = 0f;
			else if (axisConstraint == AxisConstraint.Z) dir.z = 0f;
			return DORotateQuaternion(target, Quaternion.LookRotation(dir, up ?? Vector3.up), duration);
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration) => Vec(() => target.localScale, x => target.localScale = x, endValue, duration, false, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration) => DOScale(target, new Vector3(endValue, endValue, endValue), duration);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleX(this Transform target, float endValue, float duration) => Axis(() => target.localScale, x => target.localScale = x, endValue, duration, AxisConstraint.X, false, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleY(this Transform target, float endValue, float duration) => Axis(() => target.localScale, x => target.localScale = x, endValue, duration, AxisConstraint.Y, false, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOScaleZ(this Transform target, float endValue, float duration) => Axis(() => target.localScale, x => target.localScale = x, endValue, duration, AxisConstraint.Z, false, target);

		public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
		{
			var t = DOTween.Punch(() => target.localPosition, x => target.localPosition = x, punch, duration, vibrato, elasticity);
			t.plugOptions.snapping = snapping;
			return Target(t, target);
		}

		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
			=> Target(DOTween.Punch(() => target.localScale, x => target.localScale = x, punch, duration, vibrato, elasticity), target);

		public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
			=> Target(DOTween.Punch(() => target.localEulerAngles, x => target.localRotation = Quaternion.Euler(x), punch, duration, vibrato, elasticity), target);

		public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
			=> DOShakePosition(target, duration, new Vector3(strength, strength, strength), vibrato, randomness, snapping, fadeOut);

		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
		{
			var t = DOTween.Shake(() => target.localPosition, x => target.localPosition = x, duration, strength, vibrato, randomness, false, fadeOut);
			t.plugOptions.snapping = snapping;
			return Target(t, target);
		}

		public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
			=> DOShakeRotation(target, duration, new Vector3(strength, strength, strength), vibrato, randomness, fadeOut);

		public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
			=> Target(DOTween.Shake(() => target.localEulerAngles, x => target.localRotation = Quaternion.Euler(x), duration, strength, vibrato, randomness, false, fadeOut), target);

		public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
			=> DOShakeScale(target, duration, new Vector3(strength, strength, strength), vibrato, randomness, fadeOut);

		public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
			=> Target(DOTween.Shake(() => target.localScale, x => target.localScale = x, duration, strength, vibrato, randomness, false, fadeOut), target);

		// A jump: x and z move linearly while y arcs numJumps times (jumpPower high) towards the end height.
		internal static Sequence Jump(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping, object target)
		{
			if (numJumps < 1) numJumps = 1;
			float startY = 0f;
			bool begun = false;
			var s = DOTween.Sequence().SetTarget(target);
			s.Append(Axis(getter, setter, endValue.x, duration, AxisConstraint.X, snapping, target).SetEase(Ease.Linear))
				.Join(Axis(getter, setter, endValue.z, duration, AxisConstraint.Z, snapping, target).SetEase(Ease.Linear))
				.Join(DOTween.To(() => 0f, p =>
				{
					var v = getter();
					if (!begun) { begun = true; startY = v.y; }
					v.y = startY + (endValue.y - startY) * p + jumpPower * Mathf.Abs(Mathf.Sin(p * numJumps * Mathf.PI));
					if (snapping) v.y = Mathf.Round(v.y);
					setter(v);
				}, 1f, duration).SetEase(Ease.Linear));
			return s.SetEase(DOTween.defaultEaseType);
		}

		public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
			=> Jump(() => target.position, x => target.position = x, endValue, jumpPower, numJumps, duration, snapping, target);

		public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
			=> Jump(() => target.localPosition, x => target.localPosition = x, endValue, jumpPower, numJumps, duration, snapping, target);

		// Blendable tweens add their change to whatever the value is now, so several can run together.
		static Tweener Blend(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 byValue, float duration, bool snapping, object target)
		{
			Vector3 done = Vector3.zero;
			var t = DOTween.To(() => done, x =>
			{
				Vector3 diff = x - done;
				done = x;
				Vector3 v = getter() + diff;
				if (snapping) v = new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
				setter(v);
			}, byValue, duration);
			return Target(t, target);
		}

		public static Tweener DOBlendableMoveBy(this Transform target, Vector3 byValue, float duration, bool snapping = false) => Blend(() => target.position, x => target.position = x, byValue, duration, snapping, target);
		public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration, bool snapping = false) => Blend(() => target.localPosition, x => target.localPosition = x, byValue, duration, snapping, target);
		public static Tweener DOBlendableScaleBy(this Transform target, Vector3 byValue, float duration) => Blend(() => target.localScale, x => target.localScale = x, byValue, duration, false, target);

		// ---- Camera
		public static TweenerCore<float, float, FloatOptions> DOOrthoSize(this Camera target, float endValue, float duration) => Target(DOTween.To(() => target.orthographicSize, x => target.orthographicSize = x, endValue, duration), target);
		public static TweenerCore<float, float, FloatOptions> DOFieldOfView(this Camera target, float endValue, float duration) => Target(DOTween.To(() => target.fieldOfView, x => target.fieldOfView = x, endValue, duration), target);
		public static TweenerCore<Color, Color, ColorOptions> DOColor(this Camera target, Color endValue, float duration) => Target(DOTween.To(() => target.backgroundColor, x => target.backgroundColor = x, endValue, duration), target);
		public static TweenerCore<float, float, FloatOptions> DOAspect(this Camera target, float endValue, float duration) => Target(DOTween.To(() => target.aspect, x => target.aspect = x, endValue, duration), target);

		// ---- Material
		public static TweenerCore<Color, Color, ColorOptions> DOColor(this Material target, Color endValue, float duration) => Target(DOTween.To(() => target.color, x => target.color = x, endValue, duration), target);
		public static TweenerCore<Color, Color, ColorOptions> DOColor(this Material target, Color endValue, string property, float duration) => Target(DOTween.To(() => target.GetColor(property), x => target.SetColor(property, x), endValue, duration), target);
		public static TweenerCore<Color, Color, ColorOptions> DOFade(this Material target, float endValue, float duration) => Target(DOTween.ToAlpha(() => target.color, x => target.color = x, endValue, duration), target);
		public static TweenerCore<Color, Color, ColorOptions> DOFade(this Material target, float endValue, string property, float duration) => Target(DOTween.ToAlpha(() => target.GetColor(property), x => target.SetColor(property, x), endValue, duration), target);
		public static TweenerCore<float, float, FloatOptions> DOFloat(this Material target, float endValue, string property, float duration) => Target(DOTween.To(() => target.GetFloat(property), x => target.SetFloat(property, x), endValue, duration), target);
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOOffset(this Material target, Vector2 endValue, float duration) => Target(DOTween.To(() => target.mainTextureOffset, x => target.mainTextureOffset = x, endValue, duration), target);
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOOffset(this Material target, Vector2 endValue, string property, float duration) => Target(DOTween.To(() => target.GetTextureOffset(property), x => target.SetTextureOffset(property, x), endValue, duration), target);
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOTiling(this Material target, Vector2 endValue, float duration) => Target(DOTween.To(() => target.mainTextureScale, x => target.mainTextureScale = x, endValue, duration), target);

		// ---- Tween
		public static TweenerCore<float, float, FloatOptions> DOTimeScale(this Tween target, float endValue, float duration) => Target(DOTween.To(() => target.timeScale, x => target.timeScale = x, endValue, duration), target);

		// ---- Control by target (Component and Material), as DOTween's shortcuts
		public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
		public static int DOComplete(this Component target, bool withCallbacks = false) => DOTween.Complete(target, withCallbacks);
		public static int DOPause(this Component target) => DOTween.Pause(target);
		public static int DOPlay(this Component target) => DOTween.Play(target);
		public static int DOPlayBackwards(this Component target) => DOTween.PlayBackwards(target);
		public static int DOPlayForward(this Component target) => DOTween.PlayForward(target);
		public static int DORestart(this Component target, bool includeDelay = true) => DOTween.Restart(target, includeDelay);
		public static int DORewind(this Component target, bool includeDelay = true) => DOTween.Rewind(target, includeDelay);
		public static int DOSmoothRewind(this Component target) => DOTween.SmoothRewind(target);
		public static int DOTogglePause(this Component target) => DOTween.TogglePause(target);
		public static int DOFlip(this Component target) => DOTween.Flip(target);
		public static int DOGoto(this Component target, float to, bool andPlay = false) => DOTween.Goto(target, to, andPlay);
		public static int DOKill(this Material target, bool complete = false) => DOTween.Kill(target, complete);
		public static int DOComplete(this Material target, bool withCallbacks = false) => DOTween.Complete(target, withCallbacks);
		public static int DOPause(this Material target) => DOTween.Pause(target);
		public static int DOPlay(this Material target) => DOTween.Play(target);
		public static int DORestart(this Material target, bool includeDelay = true) => DOTween.Restart(target, includeDelay);
		public static int DORewind(this Material target, bool includeDelay = true) => DOTween.Rewind(target, includeDelay);
		public static int DOTogglePause(this Material target) => DOTween.TogglePause(target);
	}
}
