/*
 * A component that only stores a speed; its own code never reads it.
 */
using UnityEngine;

public class BasicRotation : MonoBehaviour
{
	public float speed;
}
