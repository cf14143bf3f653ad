// Stand-in for DOTween (DG.Tweening): delegates and enums.
namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
	public enum Ease { Linear, InOutSine, OutQuad, InBack, OutBack }
	public enum RotateMode { Fast }
}
