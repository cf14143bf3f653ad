/*
 * A string-keyed event bus whose handlers take two typed arguments. AddListener combines the
 * handlers for each event name into one multicast delegate. RemoveListener takes a handler back
 * out and drops the name once none remain. Dispatch calls the combined delegate, running handlers
 * in the order they were added.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The table is per type pair, so &lt;int, float&gt; and &lt;float, int&gt; are separate channels.
/// </summary>
public static class EventDispatcher<T, U>
{
	private static Dictionary<string, Delegate> eventTable;

	public static void AddListener(string eventType, Callback<T, U> handler)
	{
		Delegate current;
		EventDispatcher<T, U>.eventTable.TryGetValue(eventType, out current);
		// A missing key leaves current null, and null plus a handler is just that handler; adding
		// the same handler twice makes it run twice.
		EventDispatcher<T, U>.eventTable[eventType] = (Callback<T, U>)current + handler;
	}

	public static void RemoveListener(string eventType, Callback<T, U> handler)
	{
		Delegate current;
		if (!EventDispatcher<T, U>.eventTable.TryGetValue(eventType, out current))
		{
			return;
		}
		// Subtraction removes the last matching handler, and removing a handler that is not
		// present leaves the delegate unchanged.
		Callback<T, U> left = (Callback<T, U>)current - handler;
		if (left == null)
		{
			EventDispatcher<T, U>.eventTable.Remove(eventType);
		}
		else
		{
			EventDispatcher<T, U>.eventTable[eventType] = left;
		}
	}

	public static void Dispatch(string eventType, T arg1, U arg2)
	{
		Delegate current;
		// An event with no listeners is ignored.
		if (EventDispatcher<T, U>.eventTable.TryGetValue(eventType, out current))
		{
			((Callback<T, U>)current)(arg1, arg2);
		}
	}

	/// <summary>
	/// This runs once per type pair, giving each pair its own table.
	/// </summary>
	static EventDispatcher()
	{
		EventDispatcher<T, U>.eventTable = new Dictionary<string, Delegate>();
	}
}
