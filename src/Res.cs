using UnityEngine;

/// <summary>
/// The shared resources of the menu: the effect a reward spawns.
/// </summary>
public class Res : MonoBehaviour
{
	public static Res Instance;

	public EffectParticle spawnEffect;

	private void Awake()
	{
		Res.Instance = this;
	}
}
