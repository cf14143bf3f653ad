using DG.Tweening;
using UnityEngine;

/// <summary>
/// Makes its object disappear: after fadeoutDelay it shrinks to the scale minimumScale over fadeoutTime; then,
/// unless in shrinkMode (where it stays small), it is destroyed.
/// </summary>
public class FadeoutScript : MonoBehaviour
{
	public float fadeoutDelay;

	public float fadeoutTime;

	public bool shrinkMode;

	public float minimumScale;

	public void startCallback()
	{
		base.transform.DOScale(Vector3.one * this.minimumScale, this.fadeoutTime).SetDelay(this.fadeoutDelay).OnComplete(delegate()
		{
			if (!this.shrinkMode)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		});
	}
}
