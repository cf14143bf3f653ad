/*
 * Arranges two cubes once at start, stretching cubeA upward and placing and turning cubeB relative
 * to it.
 */
using UnityEngine;

public class Basics : MonoBehaviour
{
	private void Start()
	{
		this.cubeA.localScale += 2f * Vector3.up;
		Vector3 v = new Vector3(0f, -2f, 0f);
		// TransformPoint uses cubeA's new scale, so from a y scale of 1 (now 3) cubeB lands six
		// units down.
		this.cubeB.position = this.cubeA.TransformPoint(v);
		this.cubeB.rotation = Quaternion.Euler(0f, 25f, 0f);
		Quaternion rotation = this.cubeA.rotation;
		this.cubeA.forward = -this.cubeA.up;
		this.cubeA.rotation = rotation;
	}

	private Vector3 StoredVector { get; set; }

	public Transform cubeA;

	public Transform cubeB;
}
