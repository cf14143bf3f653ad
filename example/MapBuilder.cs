// The map elements a level scene holds, placed along the run between the player and the finish.
using UnityEngine;
using UnityEngine.Events;

public static class MapBuilder
{
	const int Player = 1 << PlayerBuilder.PlayerLayer;

	// The layer of the elements a player's hand can hold (the player's grab mask).
	public const int GrabLayer = 9;

	public static void Parkour(Transform root)
	{
		// A rod waiting for the player's touch.
		Grab grab = MapBuilder.Grabbable(MapBuilder.Body(root, "GrabRod", 4f, 3f)).gameObject.AddComponent<Grab>();
		grab.rodRb = grab.GetComponent<Rigidbody>();
		grab.waitForPlayerTouch = grab.resetToStart = true;
		GrabRod rod = grab.gameObject.AddComponent<GrabRod>();
		rod.grab = grab;
		rod.touchMask = Player;
		// A rope of three pieces.
		Rope rope = MapBuilder.Add<Rope>(root, "Rope", 7f, 5f);
		rope.ropePieces = new[] { MapBuilder.Grabbable(MapBuilder.Body(rope.transform, "Piece", 0f, -1f)), MapBuilder.Grabbable(MapBuilder.Body(rope.transform, "Piece", 0f, -2f)), MapBuilder.Grabbable(MapBuilder.Body(rope.transform, "Piece", 0f, -3f)) };
		rope.activated = rope.useLevelReset = true;
		rope.minMaxPiecesMass = new Vector2(1f, 3f);
		rope.massCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
		// Swings: a chain and a seat.
		Swings swings = MapBuilder.Add<Swings>(root, "Swings", 10f, 3f);
		swings.swingsPieces = new[] { MapBuilder.Grabbable(MapBuilder.Body(swings.transform, "Chain", 0f, 0f)), MapBuilder.Grabbable(MapBuilder.Body(swings.transform, "Seat", 0f, -1f)) };
		swings.onActivateEvent = new UnityEvent();
		// A seesaw board released when the player enters its trigger.
		Seesaw seesaw = MapBuilder.Add<Seesaw>(root, "Seesaw", 13f, 0.5f);
		seesaw.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		seesaw.rigidbody = MapBuilder.Body(seesaw.transform, "Board", 0f, 0f);
		seesaw.boxCollider = MenuScene.Node(seesaw.transform, "BoardCollider").transform;
		SeesawPlatform platform = seesaw.rigidbody.gameObject.AddComponent<SeesawPlatform>();
		platform.seesaw = seesaw;
		seesaw.playerMask = platform.playerMask = Player;
		// A blade turning its razor.
		RotatingBlade blade = MapBuilder.Add<RotatingBlade>(root, "RotatingBlade", 16f, 2f);
		blade.razorsRb = new[] { MapBuilder.Body(blade.transform, "Razor", 0f, 1f) };
		blade.rotationSpeed = 90f;
		// A speed-up zone with three arrows.
		SpeedUp speedUp = MapBuilder.Add<SpeedUp>(root, "SpeedUp", 19f, 1f);
		speedUp.zoneCollider = speedUp.gameObject.AddComponent<BoxCollider>();
		speedUp.zoneCollider.size = new Vector3(4f, 2f, 1f);
		speedUp.forceMode = ForceMode.Acceleration;
		speedUp.forceMask = Player;
		speedUp.arrowsCount = 3;
		speedUp.arrowsSpacing = speedUp.animationRepeatDelay = 0.5f;
		speedUp.arrowsHolder = speedUp.transform;
		speedUp.arrowPrefab = Frames.MakePrefab(new GameObject("Arrow", typeof(SpriteRenderer))).transform;
		speedUp.arrowColor1 = Color.white;
		speedUp.arrowColor2 = Color.green;
		speedUp.animationSpeed = speedUp.force = 10f;
		// A map event whose entry frees the swings and starts the blade.
		MapEvent mapEvent = MapBuilder.Add<MapEvent>(root, "MapEvent", 9f, 1f);
		mapEvent.triggerMask = Player;
		mapEvent.triggerEnterEvent = MapBuilder.Trigger(MapEvent.EventRepeatType.once);
		mapEvent.triggerEnterEvent.triggerEvent.actionEvent.AddListener(() => { swings.ActivateSwings(true); blade.StartUse(); });
		mapEvent.triggerStayEvent = MapBuilder.Trigger(MapEvent.EventRepeatType.none);
		mapEvent.triggerExitEvent = MapBuilder.Trigger(MapEvent.EventRepeatType.none);
		// A scrolling texture on the ground.
		MeshRenderer belt = MapBuilder.Add<MeshRenderer>(root, "MoveTexture", 24f, 0f);
		belt.sharedMaterial = new Material(Shader.Find("Standard"));
		belt.gameObject.AddComponent<MoveTexture>().speed = 0.5f;
	}

	public static void Killer(Transform root, int levelId)
	{
		// A barrel and a saw in every destroy level.
		ExplosiveBarrel barrel = MapBuilder.Body(root, "ExplosiveBarrel", 4f, 0.5f).gameObject.AddComponent<ExplosiveBarrel>();
		barrel.explosionDamage = barrel.explosionForce = 100f;
		barrel.explosionRadius = 3f;
		barrel.explosionMask = Player | 1;
		MapBuilder.Body(root, "CircularSaw", 12f, 1f).gameObject.AddComponent<CircularSaw>().magnetForce = 2f;
		// Level 11: boxes on a shelf whose touch frees them; level 14: a button whose grab frees two gates.
		if (levelId == 11)
		{
			Killer11_Boxes boxes = MapBuilder.Add<Killer11_Boxes>(root, "Boxes", 0f, 0f);
			boxes.boxes = new[] { MapBuilder.Body(root, "Box", 7f, 2f), MapBuilder.Body(root, "Box", 7f, 3f) };
			ColliderEventSender shelf = MapBuilder.Body(root, "Shelf", 7f, 1f).gameObject.AddComponent<ColliderEventSender>();
			shelf.eventType = ColliderEventSender.ColliderEventType.single;
			shelf.collisionMask = Player;
			shelf.collisionEvent = new UnityEvent();
			shelf.collisionEvent.AddListener(boxes.ActivateBoxes);
		}
		if (levelId == 14)
		{
			Killer14_Button button = MapBuilder.Grabbable(MapBuilder.Body(root, "Button", 3f, 2f)).gameObject.AddComponent<Killer14_Button>();
			button.rb1 = MapBuilder.Body(root, "Gate", 7f, 3f);
			button.rb2 = MapBuilder.Body(root, "Gate", 8f, 3f);
		}
	}

	static T Add<T>(Transform parent, string name, float x, float y) where T : Component
	{
		return MenuScene.Node(parent, name, new Vector3(x, y, 0f)).AddComponent<T>();
	}

	static Rigidbody Body(Transform parent, string name, float x, float y)
	{
		Rigidbody rb = MapBuilder.Add<BoxCollider>(parent, name, x, y).gameObject.AddComponent<Rigidbody>();
		rb.isKinematic = true;
		return rb;
	}

	static Rigidbody Grabbable(Rigidbody rb)
	{
		rb.gameObject.layer = MapBuilder.GrabLayer;
		return rb;
	}

	static MapEvent.MapEventTrigger Trigger(MapEvent.EventRepeatType repeat)
	{
		return new MapEvent.MapEventTrigger { repeatType = repeat, triggerEvent = new MapEvent.MapEventAction { actionEvent = new UnityEvent() } };
	}
}
