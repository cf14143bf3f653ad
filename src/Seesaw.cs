/*
 * Keeps a seesaw's rigidbody kinematic, with boxCollider following its position, until something
 * on a playerMask layer enters the trigger. After that, physics takes over.
 */
using System;
using UnityEngine;

public partial class Seesaw : MonoBehaviour
{
	private void Awake()
	{
		this.origin = this.boxCollider.transform.localPosition;
	}

	private void OnTriggerEnter(Collider other)
	{
		// The layer is turned into a mask bit. For example, layer 8 gives 1<<8 = 256, which
		// matches only if the mask has that bit set.
		if (((1 << other.gameObject.layer) & this.playerMask.value) != 0)
		{
			this.Activate();
		}
	}

	private void Activate()
	{
		this.rigidbody.isKinematic = false;
	}

	private void Update()
	{
		if (this.rigidbody.isKinematic)
		{
			this.boxCollider.position = this.rigidbody.transform.position;
		}
	}

	[Range(0f, 10f)]
	public float z;

	public Rigidbody rigidbody;

	public Transform boxCollider;

	private Vector3 origin;

	public LayerMask playerMask;
}
