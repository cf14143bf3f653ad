/*
 * Tells its Grab when a collider on a touchMask layer hits this rod.
 */
using UnityEngine;

public class GrabRod : MonoBehaviour
{
	public Grab grab;

	public LayerMask touchMask;

	private void OnCollisionEnter(Collision collision)
	{
		// Shifting 1 by the layer index gives that layer's bit; a non-zero AND means the mask
		// includes it.
		if (((1 << collision.gameObject.layer) & this.touchMask.value) != 0)
		{
			this.grab.OnPlayerTouch();
		}
	}
}
