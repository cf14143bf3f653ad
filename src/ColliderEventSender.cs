/*
 * Invokes collisionEvent when a colliding object's layer is in collisionMask; reusable fires on
 * every such hit, single only on the first.
 */
using UnityEngine;
using UnityEngine.Events;

public class ColliderEventSender : MonoBehaviour
{
	private void OnCollisionEnter(Collision collision)
	{
		if (this.eventType == ColliderEventSender.ColliderEventType.reusable)
		{
			// Layer 8 gives bit 256, which must be set in the mask.
			if (((1 << collision.gameObject.layer) & this.collisionMask.value) != 0)
			{
				this.collisionEvent.Invoke();
			}
		}
		else if (this.eventType == ColliderEventSender.ColliderEventType.single && ((1 << collision.gameObject.layer) & this.collisionMask.value) != 0 && this.progress == ColliderEventSender.ColliderEventProgress.none)
		{
			// Nothing in this class resets progress, so a single sender fires once.
			this.progress = ColliderEventSender.ColliderEventProgress.used;
			this.collisionEvent.Invoke();
		}
	}

	public ColliderEventSender.ColliderEventType eventType;

	[HideInInspector]
	public ColliderEventSender.ColliderEventProgress progress;

	public LayerMask collisionMask;

	public UnityEvent collisionEvent;

	public enum ColliderEventProgress
	{
		none,
		used
	}

	public enum ColliderEventType
	{
		reusable,
		single
	}
}
