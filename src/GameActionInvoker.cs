/*
 * Plain data linking an action and its UID to a trigger event, plus a multi-invocation flag.
 */
using ElbeRix.Common;

public class GameActionInvoker
{
	public uint actionUID;

	public GameAction action;

	public GameEvent triggerEvent;

	public bool allowMultiInvokation;
}
