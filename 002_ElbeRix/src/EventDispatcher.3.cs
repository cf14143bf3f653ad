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
	}

	public static void RemoveListener(string eventType, Callback<T, U> handler)
	{
	}

	public static void Dispatch(string eventType, T arg1, U arg2)
	{
	}

	static EventDispatcher()
	{
	}
}
