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
	}

	public void OnGrab(StickmanPhysicsController.GrabLimb grabLimb, Rigidbody connectionRb)
	{
	}

	public void OnUngrab(StickmanPhysicsController.GrabLimb grabLimb)
	{
	}

	public void OnPlayerTouch()
	{
	}

	private void Start()
	{
	}
}
