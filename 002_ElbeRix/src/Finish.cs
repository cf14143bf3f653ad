using UnityEngine;

public class Finish : MonoBehaviour
{
	public LayerMask playerMask;

	private void Start()
	{
	}

	public void ReachFinish()
	{
	}

	/// <summary>
	/// Unity sends OnCollisionEnter for solid colliders and OnTriggerEnter only when a trigger is
	/// involved. Handling both lets either setup reach the finish.
	/// </summary>
	private void OnCollisionEnter(Collision collision)
	{
	}

	private void OnTriggerEnter(Collider other)
	{
	}
}
