using DG.Tweening;
using UnityEngine;

/// <summary>
/// The health bar over an enemy, sized from its maximum health.
/// </summary>
public class WorldHealthbar : MonoBehaviour
{
	public int maxHealth;

	/// <summary>
	/// Hides the bar after delay seconds (at the next update for 0).
	/// </summary>
	public void Hide(float delay)
	{
		DOVirtual.DelayedCall(delay, delegate()
		{
			base.gameObject.SetActive(false);
		}, true);
	}
}
