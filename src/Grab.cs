/*
 * Keeps a rod's Rigidbody kinematic until it is grabbed or, with waitForPlayerTouch, touched, and
 * can put it back to its Start pose. Start records that pose and sets the first kinematic state.
 */
using UnityEngine;

/// <summary>
/// Gets OnGrab and OnUngrab through IGrabListener, and OnLevelRestart through ILevelRestartable.
/// </summary>
public class Grab : MonoBehaviour, IGrabListener, ILevelRestartable
{
	public Rigidbody rodRb;

	public Collider rodCollider;

	public bool waitForGrab;

	public bool waitForPlayerTouch;

	public bool resetToStart;

	public TransformState grabRodState;

	public void OnLevelRestart()
	{
		if (this.resetToStart)
		{
			// With neither flag set the rod is simulated from the start; velocities are zeroed so
			// it doesn't keep moving after being put back.
			this.rodRb.isKinematic = this.waitForGrab || this.waitForPlayerTouch;
			this.rodRb.velocity = Vector3.zero;
			this.rodRb.angularVelocity = Vector3.zero;
			this.grabRodState.Apply(this.rodRb.transform);
		}
	}

	public void OnGrab(StickmanPhysicsController.GrabLimb grabLimb, Rigidbody connectionRb)
	{
		this.rodRb.isKinematic = false;
	}

	public void OnUngrab(StickmanPhysicsController.GrabLimb grabLimb)
	{
		// Letting go resets the rod only when resetToStart is set.
		this.OnLevelRestart();
	}

	public void OnPlayerTouch()
	{
		if (this.waitForPlayerTouch)
		{
			this.rodRb.isKinematic = false;
		}
	}

	private void Start()
	{
		Transform t = this.rodRb.transform;
		this.grabRodState = new TransformState { localPosition = t.localPosition, localRotation = t.localRotation, localScale = t.localScale };
		this.rodRb.isKinematic = this.waitForGrab || this.waitForPlayerTouch;
	}
}
