/*
 * Kills a StickmanEnemy on first contact; while the player keeps touching, it either kills the
 * player or pulls the master body.
 */
using UnityEngine;

public class CircularSaw : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.transform.CompareTag("StickmanEnemy"))
		{
			StickmanEnemy enemy = collision.transform.GetComponent<StickmanEnemy>();
			enemy.Death(new DeathData(collision.GetContact(0).point, collision.GetContact(0).normal, 0f, 0f, false, false, false), 0f, false, false);
		}
	}

	private void OnCollisionStay(Collision collision)
	{
		if (collision.transform.CompareTag("StickmanPlayer"))
		{
			StickmanPlayer player = collision.transform.GetComponent<StickmanPlayer>();
			if (!player.dead)
			{
				// Casts 0.15 units along the saw's forward from 0.1 units behind it on world Z;
				// the player dies only when that ray hits nothing.
				if (!Physics.Raycast(base.transform.position - Vector3.forward * 0.1f, base.gameObject.transform.forward, 0.15f))
				{
					player.Death(new DeathData(player.transform.position - base.transform.forward, base.transform.forward, 0f, 0f, false, false, false), 0f, false, false);
				}
				else
				{
					// The player's offset from the contact is clamped to length 1000, then scaled
					// by magnetForce and added to velocity.
					Shared.getMasterBody.rigidbody.velocity += Vector3.ClampMagnitude(player.transform.position - collision.GetContact(0).point, 1000f) * this.magnetForce;
				}
			}
		}
	}

	public float startVolume;

	public float damage;

	public float magnetForce;
}
