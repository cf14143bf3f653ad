using System;
using System.Collections.Generic;

/// <summary>
/// Each closed type, such as EventDispatcher&lt;int&gt;, has its own static table. Listeners added
/// with one type argument never receive dispatches made with another or without one.
/// </summary>
public static class EventDispatcher<T>
{
	private static Dictionary<string, Delegate> eventTable;

	public static void AddListener(string eventType, Callback<T> handler)
	{
	}

	public static void RemoveListener(string eventType, Callback<T> handler)
	{
	}

	public static void Dispatch(string eventType, T arg1)
	{
	}

	static EventDispatcher()
	{
	}
}
