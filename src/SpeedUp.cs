/*
 * Each physics step this pushes every active rigidbody on a layer in forceMask whose position lies
 * inside the zone collider's bounds along the object's right axis, with the set force and force
 * mode. On Start it also builds a row of arrow sprites and blinks them one after another in an
 * endless coroutine. cachedTransform is set in Start and read by forceDirection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpeedUp : MonoBehaviour
{
	public float force;

	public ForceMode forceMode;

	public LayerMask forceMask;

	public int arrowsCount;

	public float arrowsSpacing;

	public BoxCollider zoneCollider;

	public SpriteRenderer[] arrows;

	public Transform arrowPrefab;

	public Transform arrowsHolder;

	public Color arrowColor1;

	public Color arrowColor2;

	public float animationSpeed;

	public float animationRepeatDelay;

	private Coroutine animationCoroutine;

	private Transform cachedTransform;

	public Vector3 forceDirection
	{
		get
		{
			return this.cachedTransform.right;
		}
	}

	private void Start()
	{
		this.cachedTransform = base.transform;
		// Any arrows assigned in the inspector are replaced by arrowsCount new copies of the
		// prefab. They sit along the holder's local x at i times arrowsSpacing, e.g. 3 arrows at
		// 0.5 give x = 0, 0.5 and 1.
		this.arrows = new SpriteRenderer[this.arrowsCount];
		for (int i = 0; i < this.arrowsCount; i++)
		{
			Transform arrow = UnityEngine.Object.Instantiate<Transform>(this.arrowPrefab, this.arrowsHolder);
			arrow.localPosition = new Vector3(i * this.arrowsSpacing, 0f, 0f);
			this.arrows[i] = arrow.GetComponent<SpriteRenderer>();
		}
		this.animationCoroutine = base.StartCoroutine(this.arrowsAnimation());
	}

	private IEnumerator arrowsAnimation()
	{
		while (true)
		{
			foreach (SpriteRenderer arrow in this.arrows)
			{
				arrow.color = this.arrowColor2;
				// Each arrow shows arrowColor2 for 1/animationSpeed seconds, e.g. 0.25 s at speed
				// 4, then turns back to arrowColor1, so a highlight runs along the row before the
				// repeat delay.
				yield return new WaitForSeconds(1f / this.animationSpeed);
				arrow.color = this.arrowColor1;
			}
			yield return new WaitForSeconds(this.animationRepeatDelay);
		}
	}

	private void FixedUpdate()
	{
		foreach (Rigidbody rb in UnityEngine.Object.FindObjectsOfType<Rigidbody>())
		{
			// The layer test checks the object's layer bit in the mask. bounds is the collider's
			// world axis-aligned box, so a rotated zone pushes bodies anywhere in its enclosing
			// box.
			if (((1 << rb.gameObject.layer) & this.forceMask.value) != 0 && this.zoneCollider.bounds.Contains(rb.position))
			{
				rb.AddForce(this.forceDirection * this.force, this.forceMode);
			}
		}
	}
}
