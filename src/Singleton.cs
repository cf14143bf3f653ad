using UnityEngine;

/// <summary>
/// Helpers for the objects a scene holds once.
/// </summary>
public static class Singleton
{
	/// <summary>
	/// Puts the scene's single T back as it starts: hidden.
	/// </summary>
	public static void ResetInstance<T>() where T : Component
	{
		UnityEngine.Object.FindObjectOfType<T>(true).gameObject.SetActive(false);
	}
}
