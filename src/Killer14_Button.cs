/*
 * Grabbing this, by any limb, makes both rigidbodies dynamic; releasing leaves them dynamic.
 */
using UnityEngine;

public class Killer14_Button : MonoBehaviour, IGrabListener
{
	public Rigidbody rb1;

	public Rigidbody rb2;

	public void OnGrab(StickmanPhysicsController.GrabLimb grabLimb, Rigidbody connectionRb)
	{
		this.rb1.isKinematic = false;
		this.rb2.isKinematic = false;
	}

	public void OnUngrab(StickmanPhysicsController.GrabLimb grabLimb)
	{
	}
}
