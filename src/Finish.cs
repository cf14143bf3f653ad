/*
 * Tells GameControllerBase.instance that the finish was reached when a playerMask object collides
 * with or enters it.
 */
using UnityEngine;

public class Finish : MonoBehaviour
{
	public LayerMask playerMask;

	private void Start()
	{
	}

	public void ReachFinish()
	{
		GameControllerBase.instance.ReachFinish();
	}

	private void OnCollisionEnter(Collision collision)
	{
		// Layer n is in the mask when bit n is set: layer 8 tests 256.
		if ((this.playerMask.value & 1 << collision.gameObject.layer) != 0)
		{
			this.ReachFinish();
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if ((this.playerMask.value & 1 << other.gameObject.layer) != 0)
		{
			this.ReachFinish();
		}
	}
}
