using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static fields here keep their values across scene loads for the life of the app domain.
/// </summary>
public static class GameEvents
{
	public static GameAction OnInitialization;

	public static GameAction OnStartMotion;

	public static GameAction OnStartGamePlay;

	public static GameAction OnEndGamePlay;

	public static GameAction OnRestart;

	public static List<GameActionInvoker> gameActionInvokers;

	/// <summary>
	/// This is unsigned, so it is never negative; an unchecked increment past 4,294,967,295 wraps
	/// to 0.
	/// </summary>
	public static uint eventID;

	public static void TriggerEvent(GameEvent gameEvent)
	{
	}

	public static GameActionInvoker GetGameActionInvoker(uint gameActionUID)
	{
		return null;
	}

	public static void RemoveGameAction(uint gameActionUID)
	{
	}

	public static bool GameActionExists(uint gameActionUID)
	{
		return default(bool);
	}

	public static void UnregisterAllEvents()
	{
	}

	public static void UnregisterEvent(uint actionInvokerUID)
	{
	}

	public static void RegisterEvent(GameEvent gameEvent, GameAction action)
	{
	}

	public static void RegisterEvent(GameActionInvoker actionInvoker)
	{
	}
}
