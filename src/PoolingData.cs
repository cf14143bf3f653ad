using UnityEngine;

/// <summary>
/// Reaches the scene's single behaviours by type.
/// </summary>
public static class PoolingData
{
	public static T GetBehavioural<T>() where T : Component
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}
}
