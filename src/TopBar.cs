using UnityEngine;

/// <summary>
/// The bar at the top of the screen (the money); the reward popups set its targetButton, the object
/// their reward came from.
/// </summary>
public class TopBar : MonoBehaviour
{
	public static TopBar Instance;

	public Transform targetButton;

	private void Awake()
	{
		TopBar.Instance = this;
	}
}
