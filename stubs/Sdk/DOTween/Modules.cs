// Stand-in for DOTween's UI module (DOTweenModuleUI): shortcuts for canvas groups and images.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static partial class DOTweenModuleUI
	{
		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) => DOTween.Make(() => target.alpha, x => target.alpha = x, endValue, duration, Mathf.LerpUnclamped, target);
		public static Tweener DOColor(this Image target, Color endValue, float duration) => DOTween.Make(() => target.color, x => target.color = x, endValue, duration, Color.LerpUnclamped, target);
		public static Tweener DOFade(this Image target, float endValue, float duration) => DOTween.ToAlpha(() => target.color, x => target.color = x, endValue, duration, target);
	}
}
