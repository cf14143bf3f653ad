/*
 * Global session state, with SetCurrentMyGame keeping the current game and its zero-based level
 * index in step.
 */
using UnityEngine;

/// <summary>
/// Static values of the current killer session, shared by the controller, the dialogs and the input.
/// </summary>
public static class CommonData
{
	public static KillerGC currentMyGame;

	public static int currentLevelIndex;

	public static Player_Weapon currentPlayerWeaponModule;

	public static string currentEntryPoint;

	public static bool isNotifOpen;

	public static bool gameIsLoading;

	public static bool levelLost;

	public static bool levelRightAway;

	public static bool hintWasShowing;

	public static int levelAmmoCount;

	public static int hard_Locations;

	/// <summary>
	/// The field starts at 100 and is never changed in this class.
	/// </summary>
	public static int winMoney = 100;

	public static Resolution currentScreenResolution
	{
		get
		{
			// This is the display's resolution, which can differ from the Screen.width and
			// Screen.height used below when the game runs in a window.
			return Screen.currentResolution;
		}
	}

	public static void SetCurrentMyGame(KillerGC game)
	{
		CommonData.currentMyGame = game;
		// Level IDs count from 1 and the index from 0, so levelID 3 gives index 2.
		CommonData.currentLevelIndex = game.levelID - 1;
	}

	public static float GetScreenWidth()
	{
		return (float)Screen.width;
	}

	public static float GetScreenHeight()
	{
		return (float)Screen.height;
	}

	public static void ApplicationQuit()
	{
		Application.Quit();
	}
}
