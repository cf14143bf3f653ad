// Stand-in for DOTween's modules (DOTweenModuleUI, DOTweenModuleSprite, DOTweenModuleAudio, DOTweenModulePhysics): shortcuts for UI, sprites, audio and rigidbodies.
using System.Globalization;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static partial class DOTweenModuleUI
	{
		static T Target<T>(T t, object target) where T : Tween { t.target = target; return t; }

		static TweenerCore<Vector2, Vector2, VectorOptions> V2(DOGetter<Vector2> g, DOSetter<Vector2> s, Vector2 end, float duration, bool snapping, object target, AxisConstraint axis = AxisConstraint.None)
		{
			var t = DOTween.To(g, s, end, duration);
			t.plugOptions.snapping = snapping;
			t.plugOptions.axisConstraint = axis;
			return Target(t, target);
		}

		static TweenerCore<Vector3, Vector3, VectorOptions> V3(DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, float duration, bool snapping, object target, AxisConstraint axis = AxisConstraint.None)
		{
			var t = DOTween.To(g, s, end, duration);
			t.plugOptions.snapping = snapping;
			t.plugOptions.axisConstraint = axis;
			return Target(t, target);
		}

		static Tweener Gradient(Gradient gradient, float duration, DOSetter<Color> setter, object target)
		{
			float p = 0f;
			return Target(DOTween.To(() => p, x => { p = x; setter(gradient.Evaluate(x)); }, 1f, duration).SetEase(Ease.Linear), target);
		}

		// ---- CanvasGroup
		public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration) => Target(DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration), target);

		// ---- Graphic
		public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic target, Color endValue, float duration) => Target(DOTween.To(() => target.color, x => target.color = x, endValue, duration), target);
		public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration) => Target(DOTween.ToAlpha(() => target.color, x => target.color = x, endValue, duration), target);

		// ---- Image
		public static TweenerCore<Color, Color, ColorOptions> DOColor(this Image target, Color endValue, float duration) => Target(DOTween.To(() => target.color, x => target.color = x, endValue, duration), target);
		public static TweenerCore<Color, Color, ColorOptions> DOFade(this Image target, float endValue, float duration) => Target(DOTween.ToAlpha(() => target.color, x => target.color = x, endValue, duration), target);

		public static TweenerCore<float, float, FloatOptions> DOFillAmount(this Image target, float endValue, float duration)
			=> Target(DOTween.To(() => target.fillAmount, x => target.fillAmount = x, Mathf.Clamp01(endValue), duration), target);

		public static Tweener DOGradientColor(this Image target, Gradient gradient, float duration) => Gradient(gradient, duration, x => target.color = x, target);

		// ---- RawImage
		public static TweenerCore<Color, Color, ColorOptions> DOColor(this RawImage target, Color endValue, float duration) => Target(DOTween.To(() => target.color, x => target.color = x, endValue, duration), target);
		public static TweenerCore<Color, Color, ColorOptions> DOFade(this RawImage target, float endValue, float duration) => Target(DOTween.ToAlpha(() => target.color, x => target.color = x, endValue, duration), target);

		// ---- Text
		public static TweenerCore<Color, Color, ColorOptions> DOColor(this Text target, Color endValue, float duration) => Target(DOTween.To(() => target.color, x => target.color = x, endValue, duration), target);
		public static TweenerCore<Color, Color, ColorOptions> DOFade(this Text target, float endValue, float duration) => Target(DOTween.ToAlpha(() => target.color, x => target.color = x, endValue, duration), target);

		public static TweenerCore<string, string, StringOptions> DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
		{
			var t = DOTween.To(() => target.text, x => target.text = x, endValue, duration);
			t.SetOptions(richTextEnabled, scrambleMode, scrambleChars);
			return Target(t, target);
		}

		public static TweenerCore<int, int, NoOptions> DOCounter(this Text target, int fromValue, int endValue, float duration, bool addThousandsSeparator = true, CultureInfo culture = null)
		{
			int v = fromValue;
			var ci = culture ?? CultureInfo.InvariantCulture;
			var t = DOTween.To(() => v, x => { v = x; target.text = addThousandsSeparator ? v.ToString("N0", ci) : v.ToString(ci); }, endValue, duration);
			return Target(t, target);
		}

		// ---- Outline / Shadow
		public static TweenerCore<Color, Color, ColorOptions> DOColor(this Outline target, Color endValue, float duration) => Target(DOTween.To(() => target.effectColor, x => target.effectColor = x, endValue, duration), target);
		public static TweenerCore<Color, Color, ColorOptions> DOFade(this Outline target, float endValue, float duration) => Target(DOTween.ToAlpha(() => target.effectColor, x => target.effectColor = x, endValue, duration), target);
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOScale(this Outline target, Vector2 endValue, float duration) => V2(() => target.effectDistance, x => target.effectDistance = x, endValue, duration, false, target);

		// ---- RectTransform
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) => V2(() => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration, snapping, target);
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false) => V2(() => target.anchoredPosition, x => target.anchoredPosition = x, new Vector2(endValue, 0f), duration, snapping, target, AxisConstraint.X);
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false) => V2(() => target.anchoredPosition, x => target.anchoredPosition = x, new Vector2(0f, endValue), duration, snapping, target, AxisConstraint.Y);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration, bool snapping = false) => V3(() => target.anchoredPosition3D, x => target.anchoredPosition3D = x, endValue, duration, snapping, target);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOAnchorPos3DX(this RectTransform target, float endValue, float duration, bool snapping = false) => V3(() => target.anchoredPosition3D, x => target.anchoredPosition3D = x, new Vector3(endValue, 0f, 0f), duration, snapping, target, AxisConstraint.X);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOAnchorPos3DY(this RectTransform target, float endValue, float duration, bool snapping = false) => V3(() => target.anchoredPosition3D, x => target.anchoredPosition3D = x, new Vector3(0f, endValue, 0f), duration, snapping, target, AxisConstraint.Y);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOAnchorPos3DZ(this RectTransform target, float endValue, float duration, bool snapping = false) => V3(() => target.anchoredPosition3D, x => target.anchoredPosition3D = x, new Vector3(0f, 0f, endValue), duration, snapping, target, AxisConstraint.Z);
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorMax(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) => V2(() => target.anchorMax, x => target.anchorMax = x, endValue, duration, snapping, target);
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorMin(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) => V2(() => target.anchorMin, x => target.anchorMin = x, endValue, duration, snapping, target);
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOPivot(this RectTransform target, Vector2 endValue, float duration) => V2(() => target.pivot, x => target.pivot = x, endValue, duration, false, target);
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOPivotX(this RectTransform target, float endValue, float duration) => V2(() => target.pivot, x => target.pivot = x, new Vector2(endValue, 0f), duration, false, target, AxisConstraint.X);
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOPivotY(this RectTransform target, float endValue, float duration) => V2(() => target.pivot, x => target.pivot = x, new Vector2(0f, endValue), duration, false, target, AxisConstraint.Y);
		public static TweenerCore<Vector2, Vector2, VectorOptions> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) => V2(() => target.sizeDelta, x => target.sizeDelta = x, endValue, duration, snapping, target);

		public static Tweener DOPunchAnchorPos(this RectTransform target, Vector2 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
		{
			var t = DOTween.Punch(() => target.anchoredPosition3D, x => target.anchoredPosition3D = x, punch, duration, vibrato, elasticity);
			t.plugOptions.snapping = snapping;
			return Target(t, target);
		}

		public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, float strength = 100f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
			=> DOShakeAnchorPos(target, duration, new Vector2(strength, strength), vibrato, randomness, snapping, fadeOut);

		public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, Vector2 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
		{
			var t = DOTween.Shake(() => target.anchoredPosition3D, x => target.anchoredPosition3D = x, duration, new Vector3(strength.x, strength.y, 0f), vibrato, randomness, true, fadeOut);
			t.plugOptions.snapping = snapping;
			return Target(t, target);
		}

		public static Sequence DOJumpAnchorPos(this RectTransform target, Vector2 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
			=> ShortcutExtensions.Jump(() => target.anchoredPosition3D, x => target.anchoredPosition3D = x, new Vector3(endValue.x, endValue.y, target.anchoredPosition3D.z), jumpPower, numJumps, duration, snapping, target);

		// ---- ScrollRect / Slider
		public static TweenerCore<Vector2, Vector2, VectorOptions> DONormalizedPos(this ScrollRect target, Vector2 endValue, float duration, bool snapping = false)
			=> V2(() => new Vector2(target.horizontalNormalizedPosition, target.verticalNormalizedPosition), x => { target.horizontalNormalizedPosition = x.x; target.verticalNormalizedPosition = x.y; }, endValue, duration, snapping, target);

		public static TweenerCore<float, float, FloatOptions> DOHorizontalNormalizedPos(this ScrollRect target, float endValue, float duration, bool snapping = false)
		{
			var t = DOTween.To(() => target.horizontalNormalizedPosition, x => target.horizontalNormalizedPosition = x, endValue, duration);
			t.plugOptions.snapping = snapping;
			return Target(t, target);
		}

		public static TweenerCore<float, float, FloatOptions> DOVerticalNormalizedPos(this ScrollRect target, float endValue, float duration, bool snapping = false)
		{
			var t = DOTween.To(() => target.verticalNormalizedPosition, x => target.verticalNormalizedPosition = x, endValue, duration);
			t.plugOptions.snapping = snapping;
			return Target(t, target);
		}

		public static TweenerCore<float, float, FloatOptions> DOValue(this Slider target, float endValue, float duration, bool snapping = false)
		{
			var t = DOTween.To(() => target.value, x => target.value = x, endValue, duration);
			t.plugOptions.snapping = snapping;
			return Target(t, target);
		}
	}

	public static partial class DOTweenModuleSprite
	{
		public static TweenerCore<Color, Color, ColorOptions> DOColor(this SpriteRenderer target, Color endValue, float duration) { var t = DOTween.To(() => target.color, x => target.color = x, endValue, duration); t.target = target; return t; }
		public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer target, float endValue, float duration) { var t = DOTween.ToAlpha(() => target.color, x => target.color = x, endValue, duration); t.target = target; return t; }

		public static Tweener DOGradientColor(this SpriteRenderer target, Gradient gradient, float duration)
		{
			float p = 0f;
			var t = DOTween.To(() => p, x => { p = x; target.color = gradient.Evaluate(x); }, 1f, duration).SetEase(Ease.Linear);
			t.target = target;
			return t;
		}
	}

	public static partial class DOTweenModuleAudio
	{
		public static TweenerCore<float, float, FloatOptions> DOFade(this AudioSource target, float endValue, float duration)
		{
			var t = DOTween.To(() => target.volume, x => target.volume = x, Mathf.Clamp01(endValue), duration);
			t.target = target;
			return t;
		}

		public static TweenerCore<float, float, FloatOptions> DOPitch(this AudioSource target, float endValue, float duration)
		{
			var t = DOTween.To(() => target.pitch, x => target.pitch = x, endValue, duration);
			t.target = target;
			return t;
		}
	}

	public static partial class DOTweenModulePhysics
	{
		static TweenerCore<Vector3, Vector3, VectorOptions> Move(Rigidbody target, Vector3 end, float duration, bool snapping, AxisConstraint axis)
		{
			var t = DOTween.To(() => target.position, x => target.MovePosition(x), end, duration);
			t.plugOptions.snapping = snapping;
			t.plugOptions.axisConstraint = axis;
			t.target = target;
			return t;
		}

		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Rigidbody target, Vector3 endValue, float duration, bool snapping = false) => Move(target, endValue, duration, snapping, AxisConstraint.None);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Rigidbody target, float endValue, float duration, bool snapping = false) => Move(target, new Vector3(endValue, 0f, 0f), duration, snapping, AxisConstraint.X);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Rigidbody target, float endValue, float duration, bool snapping = false) => Move(target, new Vector3(0f, endValue, 0f), duration, snapping, AxisConstraint.Y);
		public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveZ(this Rigidbody target, float endValue, float duration, bool snapping = false) => Move(target, new Vector3(0f, 0f, endValue), duration, snapping, AxisConstraint.Z);

		public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Rigidbody target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			var t = DOTween.To(() => target.rotation, x => target.MoveRotation(x), endValue, duration);
			t.plugOptions.rotateMode = mode;
			t.target = target;
			return t;
		}

		public static Sequence DOJump(this Rigidbody target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
			=> ShortcutExtensions.Jump(() => target.position, x => target.MovePosition(x), endValue, jumpPower, numJumps, duration, snapping, target);
	}
}
