/*
 * Holds a Seesaw reference and a player layer mask, with no behaviour.
 */
using UnityEngine;

public class SeesawPlatform : MonoBehaviour
{
	public Seesaw seesaw;

	public LayerMask playerMask;
}
