using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Which roots a canvas fade works on.
/// </summary>
public static class GameObjectFadeExtensions
{
	/// <summary>
	/// The target root when one is given, else the fading object itself.
	/// </summary>
	public static IEnumerable<GameObject> HandleFadeObjects(this GameObject self, GameObject targetRoot)
	{
		yield return (targetRoot != null) ? targetRoot : self;
	}
}
