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
	}

	public static void RemoveListener(string eventType, Callback handler)
	{
	}

	public static void Dispach(string eventType)
	{
	}

	static EventDispatcher()
	{
	}
}
