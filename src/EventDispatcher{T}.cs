/*
 * Keeps one static table per type argument T that maps event names to combined Callback<T>
 * delegates; listeners are added and removed by name, and Dispatch calls all of a name's listeners
 * with one argument.
 */
using System;
using System.Collections.Generic;

public static class EventDispatcher<T>
{
	private static Dictionary<string, Delegate> eventTable;

	public static void AddListener(string eventType, Callback<T> handler)
	{
		Delegate current;
		EventDispatcher<T>.eventTable.TryGetValue(eventType, out current);
		// For a new name TryGetValue leaves current null, and null plus handler is just handler.
		EventDispatcher<T>.eventTable[eventType] = (Callback<T>)current + handler;
	}

	public static void RemoveListener(string eventType, Callback<T> handler)
	{
		Delegate current;
		if (!EventDispatcher<T>.eventTable.TryGetValue(eventType, out current))
		{
			return;
		}
		Callback<T> left = (Callback<T>)current - handler;
		if (left == null)
		{
			EventDispatcher<T>.eventTable.Remove(eventType);
		}
		else
		{
			EventDispatcher<T>.eventTable[eventType] = left;
		}
	}

	public static void Dispatch(string eventType, T arg1)
	{
		Delegate current;
		if (EventDispatcher<T>.eventTable.TryGetValue(eventType, out current))
		{
			((Callback<T>)current)(arg1);
		}
	}

	static EventDispatcher()
	{
		EventDispatcher<T>.eventTable = new Dictionary<string, Delegate>();
	}
}
