using UnityEngine;

/// <summary>
/// Writes the saved data (PlayerPrefs) to disk.
/// </summary>
public static class Database
{
	public static void Save()
	{
		PlayerPrefs.Save();
	}
}
