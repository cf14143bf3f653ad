using System.Collections;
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

	/// <summary>
	/// Spawns count copies of prefab under this object, timeDelay seconds apart.
	/// </summary>
	private IEnumerator Anim()
	{
		for (int i = 0; i < this.count; i++)
		{
			Object.Instantiate<GameObject>(this.prefab, base.transform);
			yield return new WaitForSeconds(this.timeDelay);
		}
	}

	[SerializeField]
	private GameObject prefab;

	[SerializeField]
	private float timeDelay;

	[SerializeField]
	private int count;
}
