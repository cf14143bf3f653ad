using UnityEngine;

/// <summary>
/// Marks the "+$" text of EffectMoreCoin; touchY is the world height of the anchor it starts from.
/// </summary>
public class MoreCoinText : MonoBehaviour
{
	public float touchY;
}
