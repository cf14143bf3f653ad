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

		public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration) => Target(DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration), target);

		public static TweenerCore<Color, Color, ColorOptions> DOColor(this Image target, Color endValue, float duration) => Target(DOTween.To(() => target.color, x => target.color = x, endValue, duration), target);
		public static TweenerCore<Color, Color, ColorOptions> DOFade(this Image target, float endValue, float duration) => Target(DOTween.ToAlpha(() => target.color, x => target.color = x, endValue, duration), target);
	}
}
