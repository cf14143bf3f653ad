/*
 * Keeps a static table of parameterless events by string name. AddListener and RemoveListener
 * combine or take out Callback handlers, and Dispach runs every handler stored for a name.
 */
using System;
using System.Collections.Generic;

public class EventDispatcher
{
	/// <summary>
	/// Each value is a Delegate, so one table can hold combined handlers for every event name.
	/// </summary>
	private static Dictionary<string, Delegate> eventTable;

	public static void AddListener(string eventType, Callback handler)
	{
		Delegate current;
		EventDispatcher.eventTable.TryGetValue(eventType, out current);
		// A missing name leaves current null, and null plus handler gives just handler.
		EventDispatcher.eventTable[eventType] = (Callback)current + handler;
	}

	public static void RemoveListener(string eventType, Callback handler)
	{
		Delegate current;
		if (!EventDispatcher.eventTable.TryGetValue(eventType, out current))
		{
			return;
		}
		Callback left = (Callback)current - handler;
		// Removing the emptied name means Dispach finds nothing for it and skips it.
		if (left == null)
		{
			EventDispatcher.eventTable.Remove(eventType);
		}
		else
		{
			EventDispatcher.eventTable[eventType] = left;
		}
	}

	public static void Dispach(string eventType)
	{
		Delegate current;
		if (EventDispatcher.eventTable.TryGetValue(eventType, out current))
		{
			((Callback)current)();
		}
	}

	static EventDispatcher()
	{
		EventDispatcher.eventTable = new Dictionary<string, Delegate>();
	}
}
