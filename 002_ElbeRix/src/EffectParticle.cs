using UnityEngine;
using UnityEngine.UI;

public partial class EffectParticle : MonoBehaviour
{
	/// <summary>
	/// Runs Anim as a coroutine on this component, so it stops if this object is disabled.
	/// </summary>
	public void Activate(Vector2 target)
	{
		base.StartCoroutine(this.Anim());
	}

	[SerializeField]
	private GameObject prefab;

	[SerializeField]
	private float timeDelay;

	[SerializeField]
	private int count;
}
