/*
 * Covers the string-keyed EventDispatcher in its plain and generic forms, GameEvents' registered
 * actions next to its OnRestart event, and KeyEventHandler's back key. Clean clears every
 * GameEvents registration so actions from one test never run in another.
 */
using UnityEngine;
using Xunit;

[Collection("Unity")]
public class EventsTests
{
	/// <summary>
	/// A close handler that counts its CloseEvent calls.
	/// </summary>
	class Window : ICloseEventHandler
	{
		public int closed;

		public void CloseEvent()
		{
			this.closed++;
		}
	}

	static void Clean()
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		GameEvents.UnregisterAllEvents();
	}

	[Fact]
	public void DispatchReachesAddedHandlersOnly()
	{
		Clean();
		int first = 0, second = 0, sum = 0;
		Callback addFirst = () => first++;
		EventDispatcher.AddListener("win", addFirst);
		EventDispatcher.AddListener("win", () => second++);
		EventDispatcher.Dispach("win");
		EventDispatcher.RemoveListener("win", addFirst);
		EventDispatcher.Dispach("win");
		// Dispatching a name nobody listens to has to pass without error; first ran only on the
		// dispatch before its removal, so 1 against second's 2.
		EventDispatcher.Dispach("nobody listens");
		Assert.Equal(1, first);
		Assert.Equal(2, second);

		Callback<int, int> add = (a, b) => sum += a + b;
		EventDispatcher<int, int>.AddListener("add", add);
		EventDispatcher<int, int>.Dispatch("add", 2, 3);
		// The one-int dispatcher with the same key does not reach the two-int listener, so sum is
		// 2 + 3 = 5 from the one call made before removal.
		EventDispatcher<int>.Dispatch("add", 100);
		EventDispatcher<int, int>.RemoveListener("add", add);
		EventDispatcher<int, int>.Dispatch("add", 2, 3);
		Assert.Equal(5, sum);
	}

	[Fact]
	public void OneShotGameActionRunsOnceAndMultiEveryTime()
	{
		Clean();
		int once = 0, many = 0, field = 0, other = 0;
		GameEvents.OnRestart += () => field++;
		GameEvents.RegisterEvent(GameEvent.on_restart, () => once++);
		// Read right after registering, eventID is the id of that action.
		uint oneShot = GameEvents.eventID;
		GameEvents.RegisterEvent(new GameActionInvoker { action = () => many++, triggerEvent = GameEvent.on_restart, allowMultiInvokation = true });
		uint multi = GameEvents.eventID;
		GameEvents.RegisterEvent(GameEvent.on_start_motion, () => other++);
		Assert.NotEqual(oneShot, multi);

		GameEvents.TriggerEvent(GameEvent.on_restart);
		GameEvents.TriggerEvent(GameEvent.on_restart);
		Assert.Equal(1, once);
		Assert.Equal(2, many);
		Assert.Equal(2, field);
		Assert.Equal(0, other);
		// After the first trigger the one-shot action is gone, while the multi action stays
		// findable by its id.
		Assert.False(GameEvents.GameActionExists(oneShot));
		Assert.Same(GameEvents.gameActionInvokers.Find(i => i.actionUID == multi), GameEvents.GetGameActionInvoker(multi));

		GameEvents.UnregisterEvent(multi);
		GameEvents.TriggerEvent(GameEvent.on_restart);
		Assert.Equal(2, many);
	}

	[Fact]
	public void BackKeyClosesTheHandlersWindowElseQuits()
	{
		Clean();
		Window window = new Window();
		KeyEventHandler.instance.SetCloseEventHandler(window);
		Input.SetKeyDown(KeyCode.Escape, true);
		// Escape with a handler set closes its window and requests no quit.
		Frames.Step();
		Assert.Equal(1, window.closed);
		Assert.False(Application.quitRequested);

		KeyEventHandler.instance.SetCloseEventHandler(null);
		Input.SetKeyDown(KeyCode.Escape, true);
		Frames.Step();
		Assert.Equal(1, window.closed);
		// With no handler the same key requests a quit, and the old window is not closed again.
		Assert.True(Application.quitRequested);
	}
}
