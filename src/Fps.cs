/*
 * Holds a UI Text reference and a public frame-time value, with no methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fps : MonoBehaviour
{
	private Text text;

	public float deltaTime;
}
