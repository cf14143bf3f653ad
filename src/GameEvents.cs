/*
 * Sends game lifecycle events to two kinds of listener: one static delegate per event, and a list
 * of registered invokers matched by event. TriggerEvent runs the event's delegate first, then
 * every invoker registered for that event, and takes one-shot invokers off the list as it goes.
 * RegisterEvent gives each invoker the next eventID as its actionUID, and the lookup and removal
 * methods find invokers by that UID. UnregisterAllEvents clears both kinds.
 */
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

	public static List<GameActionInvoker> gameActionInvokers = new List<GameActionInvoker>();

	/// <summary>
	/// This is unsigned, so it is never negative; an unchecked increment past 4,294,967,295 wraps
	/// to 0.
	/// </summary>
	public static uint eventID;

	public static void TriggerEvent(GameEvent gameEvent)
	{
		GameAction gameAction = null;
		switch (gameEvent)
		{
			case GameEvent.on_initialization:
				gameAction = GameEvents.OnInitialization;
				break;
			case GameEvent.on_start_motion:
				gameAction = GameEvents.OnStartMotion;
				break;
			case GameEvent.on_start_gameplay:
				gameAction = GameEvents.OnStartGamePlay;
				break;
			case GameEvent.on_end_gameplay:
				gameAction = GameEvents.OnEndGamePlay;
				break;
			case GameEvent.on_restart:
				gameAction = GameEvents.OnRestart;
				break;
		}
		// An event with no matching case, or with no subscribers, leaves gameAction null, so only
		// the invoker list is run.
		if (gameAction != null)
		{
			gameAction();
		}
		// Loops over a snapshot so the removal below, or an action that registers or removes
		// invokers, can't break enumeration of the live list; an invoker added during this pass
		// first runs on the next trigger.
		foreach (GameActionInvoker gameActionInvoker in GameEvents.gameActionInvokers.ToArray())
		{
			if (gameActionInvoker.triggerEvent != gameEvent)
			{
				continue;
			}
			if (!gameActionInvoker.allowMultiInvokation)
			{
				// Removed before its action runs, so a one-shot invoker is gone even if the action
				// throws or triggers the same event again.
				GameEvents.gameActionInvokers.Remove(gameActionInvoker);
			}
			if (gameActionInvoker.action != null)
			{
				gameActionInvoker.action();
			}
		}
	}

	public static GameActionInvoker GetGameActionInvoker(uint gameActionUID)
	{
		return GameEvents.gameActionInvokers.Find((GameActionInvoker invoker) => invoker.actionUID == gameActionUID);
	}

	public static void RemoveGameAction(uint gameActionUID)
	{
		// Removes every invoker with that UID; an unknown UID does nothing.
		GameEvents.gameActionInvokers.RemoveAll((GameActionInvoker invoker) => invoker.actionUID == gameActionUID);
	}

	public static bool GameActionExists(uint gameActionUID)
	{
		return GameEvents.GetGameActionInvoker(gameActionUID) != null;
	}

	public static void UnregisterAllEvents()
	{
		GameEvents.gameActionInvokers.Clear();
		GameEvents.OnInitialization = null;
		GameEvents.OnStartMotion = null;
		GameEvents.OnStartGamePlay = null;
		GameEvents.OnEndGamePlay = null;
		GameEvents.OnRestart = null;
	}

	public static void UnregisterEvent(uint actionInvokerUID)
	{
		GameEvents.RemoveGameAction(actionInvokerUID);
	}

	public static void RegisterEvent(GameEvent gameEvent, GameAction action)
	{
		GameEvents.RegisterEvent(new GameActionInvoker
		{
			action = action,
			triggerEvent = gameEvent
		});
	}

	public static void RegisterEvent(GameActionInvoker actionInvoker)
	{
		// Incremented before use, so the first invoker gets UID 1.
		GameEvents.eventID++;
		actionInvoker.actionUID = GameEvents.eventID;
		GameEvents.gameActionInvokers.Add(actionInvoker);
	}
}
