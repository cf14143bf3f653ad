using UnityEngine;

/// <summary>
/// Hands out copies of the effects the popups play, placed under the given parent.
/// </summary>
public class PoolingObject : MonoBehaviour
{
	public static PoolingObject Instance;

	private void Awake()
	{
		PoolingObject.Instance = this;
	}

	public EffectParticle Spawn(EffectParticle prefab, Transform parent)
	{
		return Object.Instantiate<EffectParticle>(prefab, parent);
	}
}
