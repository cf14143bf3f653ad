/*
 * Tests map components both on their own and inside loaded levels, by sending collision and
 * trigger messages by hand with SendMessage and then checking kinematic flags, positions,
 * velocities and event counts. For the isolated tests, Body resets the frame clock and
 * PlayerPrefs. LoadLevel does the same, and also clears registered game events and the static
 * PhysicsLimbs list before it boots and loads a scene, so nothing from an earlier test leaks in.
 * Add creates further rigidbody objects without resetting anything, and Hit wraps one of them as
 * the Collision argument that collision handlers receive.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The map elements, reached by the collision and trigger messages Unity would send.
[Collection("Unity")]
public class MapTests
{
	/// <summary>
	/// Only a test's first object should come from here, because it resets the frame clock and
	/// PlayerPrefs; calling it in the middle of a test would wipe state the test depends on.
	/// </summary>
	static GameObject Body(string name, int layer, Vector3 position)
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		return Add(name, layer, position);
	}

	/// <summary>
	/// Every object gets a Rigidbody, so GetComponent&lt;Rigidbody&gt;() on the result is never
	/// null, and its layer decides whether a mask such as 1 &lt;&lt; 8 (256, layer 8 only) matches
	/// it.
	/// </summary>
	static GameObject Add(string name, int layer, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.layer = layer;
		go.transform.position = position;
		go.AddComponent<Rigidbody>();
		return go;
	}

	/// <summary>
	/// Only the other object is set on this collision, so the handlers under test judge the hit by
	/// that object's layer.
	/// </summary>
	static Collision Hit(GameObject other)
	{
		return new Collision { gameObject = other };
	}

	[Fact]
	public void PlayerTouchFreesTheRodAndARestartPutsItBack()
	{
		GameObject rod = Body("Rod", 0, new Vector3(1f, 2f, 0f));
		Grab grab = rod.AddComponent<Grab>();
		grab.rodRb = rod.GetComponent<Rigidbody>();
		grab.waitForPlayerTouch = grab.resetToStart = true;
		GrabRod grabRod = rod.AddComponent<GrabRod>();
		grabRod.grab = grab;
		grabRod.touchMask = 1 << 8;
		// One step lets the rod start up; the test expects this to hold it kinematic and to keep
		// (1, 2, 0) as its start.
		Frames.Step();
		Assert.True(grab.rodRb.isKinematic);
		// Ground is on layer 0, outside touchMask 1 << 8, so the rod must stay held.
		rod.SendMessage("OnCollisionEnter", Hit(Add("Ground", 0, Vector3.zero)));
		Assert.True(grab.rodRb.isKinematic);
		// Limb is on layer 8, inside the mask, so this touch frees the rod.
		rod.SendMessage("OnCollisionEnter", Hit(Add("Limb", 8, Vector3.zero)));
		Assert.False(grab.rodRb.isKinematic);
		// Moving the rod first shows that OnLevelRestart puts it back at (1, 2, 0) as well as
		// making it kinematic again.
		rod.transform.position = new Vector3(5f, -3f, 0f);
		grab.OnLevelRestart();
		Assert.True(grab.rodRb.isKinematic);
		Assert.Equal(new Vector3(1f, 2f, 0f), rod.transform.position);
	}

	static GameControllerBase LoadLevel(string scene)
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		GameEvents.UnregisterAllEvents();
		StickmanPhysicsAnimation.PhysicsLimbs.Clear();
		Program.Boot();
		SceneManager.LoadScene(scene);
		// Runs 0.1 s of frames, so the scene's start-up is done before the controller instance is
		// read.
		Frames.Run(0.1f);
		return GameControllerBase.instance;
	}

	// The level player's hand holds a grab rod it touches, and the HUD's "let go" frees it.
	[Fact]
	public void LevelPlayerGrabsTheRodItTouchesAndLetGoPutsItBack()
	{
		StickmanPlayer player = LoadLevel("Parkour_1").stickmanPlayer;
		// Presses the run start button, as a player would, before the hand is moved onto the rod.
		Object.FindObjectOfType<RunStartButton>().OnPointerDown(new PointerEventData(EventSystem.current));
		Rigidbody rod = Object.FindObjectOfType<GrabRod>().grab.rodRb;
		Vector3 start = rod.transform.position;
		StickmanPhysicsController body = player.physicsAnimationController.physicsController;
		// Placing the first grab limb's grab point exactly on the rod lets the next 0.4 s of
		// frames make the contact that grabs it.
		body.grabLimbs[0].grabPoint.position = start;
		Frames.Run(0.4f);
		Assert.False(rod.isKinematic);
		Assert.Equal(rod, body.grabLimbs[0].connectionHJ.connectedBody);
		Button letGo = CanvasManager.instance.inGameCanvasController.ungrabButton.GetComponent<Button>();
		Assert.True(letGo.gameObject.activeInHierarchy);
		// Moving the rod away before letting go shows that the button puts the rod back at its
		// start instead of leaving it where it is.
		rod.transform.position = Vector3.zero;
		letGo.onClick.Invoke();
		Assert.False(body.isGrabbing);
		Assert.True(rod.isKinematic);
		Assert.Equal(start, rod.transform.position);
	}

	// The seesaw's board collider stays on the held (kinematic) board; the player's entry frees the board.
	[Fact]
	public void SeesawColliderStaysOnTheHeldBoardUntilThePlayerFreesIt()
	{
		StickmanPlayer player = LoadLevel("Parkour_1").stickmanPlayer;
		Seesaw seesaw = Object.FindObjectOfType<Seesaw>();
		Assert.Equal(seesaw.rigidbody.transform.position, seesaw.boxCollider.position);
		// Any collider in the player's hierarchy serves as the player entering the seesaw's
		// trigger.
		seesaw.SendMessage("OnTriggerEnter", player.GetComponentInChildren<Collider>());
		Assert.False(seesaw.rigidbody.isKinematic);
	}

	// In Killer_11 the player reaching the boxes' shelf frees them.
	[Fact]
	public void ReachingTheShelfInKillerElevenFreesTheBoxes()
	{
		StickmanPlayer player = LoadLevel("Killer_11").stickmanPlayer;
		Rigidbody[] boxes = Object.FindObjectOfType<Killer11_Boxes>().boxes;
		Assert.All(boxes, b => Assert.True(b.isKinematic));
		// The shelf is reached through its ColliderEventSender, with one of the player's physics
		// limbs as the other object of the collision.
		Object.FindObjectOfType<ColliderEventSender>().SendMessage("OnCollisionEnter", Hit(player.GetComponentInChildren<StickmanPhysicsLimb>().gameObject));
		Assert.All(boxes, b => Assert.False(b.isKinematic));
	}

	[Fact]
	public void RopeResetRestoresItsPieces()
	{
		GameObject ropeObject = Body("Rope", 0, Vector3.zero);
		Rope rope = ropeObject.AddComponent<Rope>();
		// The pieces hang at y = -1 and y = -2; the second piece is the one moved and checked
		// later.
		rope.ropePieces = new[] { Add("P1", 0, new Vector3(0f, -1f, 0f)).GetComponent<Rigidbody>(), Add("P2", 0, new Vector3(0f, -2f, 0f)).GetComponent<Rigidbody>() };
		rope.activated = true;
		rope.minMaxPiecesMass = new Vector2(1f, 3f);
		rope.massCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		Frames.Step();
		// With masses from 1 to 3 over a linear 0-to-1 curve, the test expects the second of two
		// pieces to weigh 2 after one step, checked to three decimals.
		Assert.Equal(2f, rope.ropePieces[1].mass, 3);
		// Moving, rotating and giving velocity to the second piece gives LevelReset three separate
		// things to undo.
		rope.ropePieces[1].transform.position = new Vector3(4f, 0f, 0f);
		rope.ropePieces[1].transform.rotation = Quaternion.Euler(0f, 0f, 90f);
		rope.ropePieces[1].velocity = Vector3.one;
		rope.LevelReset();
		Assert.Equal(new Vector3(0f, -2f, 0f), rope.ropePieces[1].transform.position);
		Assert.Equal(Quaternion.identity, rope.ropePieces[1].transform.rotation);
		Assert.Equal(Vector3.zero, rope.ropePieces[1].velocity);
	}

	/// <summary>
	/// Each action waits invokeDelay 0.1 s after its trigger, which is why the test runs 0.12 s of
	/// frames before it counts.
	/// </summary>
	static MapEvent.MapEventTrigger Trigger(MapEvent.EventRepeatType repeat, float useDelay, UnityAction action)
	{
		MapEvent.MapEventTrigger trigger = new MapEvent.MapEventTrigger { repeatType = repeat, useDelay = useDelay };
		trigger.triggerEvent = new MapEvent.MapEventAction { invokeDelay = 0.1f, actionEvent = new UnityEvent() };
		trigger.triggerEvent.actionEvent.AddListener(action);
		return trigger;
	}

	[Fact]
	public void MapEventRunsOnceOrAgainAfterItsUseDelay()
	{
		GameObject zone = Body("Zone", 0, Vector3.zero);
		int entered = 0, left = 0;
		MapEvent mapEvent = zone.AddComponent<MapEvent>();
		mapEvent.triggerMask = 1 << 8;
		mapEvent.triggerEnterEvent = Trigger(MapEvent.EventRepeatType.once, 0f, () => entered++);
		mapEvent.triggerStayEvent = Trigger(MapEvent.EventRepeatType.none, 0f, () => { });
		mapEvent.triggerExitEvent = Trigger(MapEvent.EventRepeatType.multiple, 1f, () => left++);
		Collider player = Add("Limb", 8, Vector3.zero).AddComponent<SphereCollider>();
		// A layer-0 box lies outside triggerMask, so its entry must count nothing.
		zone.SendMessage("OnTriggerEnter", Add("Box", 0, Vector3.zero).AddComponent<BoxCollider>());
		zone.SendMessage("OnTriggerEnter", player);
		zone.SendMessage("OnTriggerExit", player);
		// Nothing has run yet, because each action waits 0.1 s.
		Assert.Equal(0, entered);
		Frames.Run(0.12f);
		Assert.Equal(1, entered);
		Assert.Equal(1, left);
		// Both events are ignored: the enter trigger repeats only once, and the repeatable exit is
		// still inside its 1 s use delay.
		zone.SendMessage("OnTriggerEnter", player);
		zone.SendMessage("OnTriggerExit", player);
		Frames.Run(1f);
		Assert.Equal(1, entered);
		Assert.Equal(1, left);
		// More than the 1 s use delay has passed since the counted exit, so this exit counts, and
		// its action lands within the next 0.12 s.
		zone.SendMessage("OnTriggerExit", player);
		// The restart re-arms the once-only enter trigger, so the next entry counts a second time.
		mapEvent.OnLevelRestart();
		zone.SendMessage("OnTriggerEnter", player);
		Frames.Run(0.12f);
		Assert.Equal(2, entered);
		Assert.Equal(2, left);
	}

	[Fact]
	public void SpeedUpPushesBodiesOfItsMaskInsideItsZone()
	{
		GameObject zone = Body("SpeedUp", 0, Vector3.zero);
		SpeedUp speedUp = zone.AddComponent<SpeedUp>();
		speedUp.zoneCollider = zone.AddComponent<BoxCollider>();
		// A 4 x 4 x 4 box centred at the origin spans -2 to 2 on each axis, so (1, 0, 0) is inside
		// it and (9, 0, 0) is outside.
		speedUp.zoneCollider.size = new Vector3(4f, 4f, 4f);
		speedUp.force = 3f;
		// VelocityChange ignores mass, so a force of 3 should show up as a speed of exactly 3
		// after one step.
		speedUp.forceMode = ForceMode.VelocityChange;
		speedUp.forceMask = 1 << 8;
		Rigidbody inside = Add("Limb", 8, new Vector3(1f, 0f, 0f)).GetComponent<Rigidbody>();
		// This body sits at the same spot as the inside one, but on layer 0, so the mask excludes
		// it.
		Rigidbody otherLayer = Add("Box", 0, new Vector3(1f, 0f, 0f)).GetComponent<Rigidbody>();
		Rigidbody outside = Add("Far", 8, new Vector3(9f, 0f, 0f)).GetComponent<Rigidbody>();
		Frames.Step();
		Assert.Equal(new Vector3(3f, 0f, 0f), inside.velocity);
		Assert.Equal(Vector3.zero, otherLayer.velocity);
		Assert.Equal(Vector3.zero, outside.velocity);
	}

	[Fact]
	public void ColliderEventSenderFiresForAnyLayerOfItsMask()
	{
		GameObject go = Body("Sender", 0, Vector3.zero);
		ColliderEventSender sender = go.AddComponent<ColliderEventSender>();
		// (1 << 8) | (1 << 9) = 256 | 512 = 768 selects layers 8 and 9, so the layer-9 limb counts
		// and the layer-0 box does not.
		sender.collisionMask = (1 << 8) | (1 << 9);
		sender.collisionEvent = new UnityEvent();
		int hits = 0;
		sender.collisionEvent.AddListener(() => hits++);
		go.SendMessage("OnCollisionEnter", Hit(Add("Limb", 9, Vector3.zero)));
		go.SendMessage("OnCollisionEnter", Hit(Add("Box", 0, Vector3.zero)));
		Assert.Equal(1, hits);
	}
}
