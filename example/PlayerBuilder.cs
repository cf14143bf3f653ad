// The player stickman as a scene holds it: the StickmanPlayer root with its physics animation, the animated
// skeleton, the ragdoll and on request the in-game input. The enemy builder reuses BuildRagdoll.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds a stickman player in code from three parallel tables (LimbNames, LimbParents,
/// LimbPositions). BuildRagdoll and BuildSkeleton both walk those tables in order, so the physics
/// ragdoll and the animated skeleton get matching limb names and hierarchy. BuildPlayer makes the
/// StickmanPlayer root inactive, hangs the ragdoll, skeleton, weapon IK and equipment on it, sets
/// its movement and damage values, and activates it last. With input it also builds the input
/// canvas under the same parent and two guns on the left forearm. Button and RotationButton are
/// small helpers that the input canvas shares.
/// </summary>
public static class PlayerBuilder
{
	// The stickman limbs (as StickmanSkeletonUtils.skeletonLimbs), each one's parent limb (-1: none) and position.
	internal static readonly string[] LimbNames = { "hips", "body", "head", "upperarm_l", "forearm_l", "upperarm_r", "forearm_r", "thigh_l", "shin_l", "thigh_r", "shin_r" };

	/// <summary>
	/// Every parent index is smaller than its own, so a limb's parent is already built when its
	/// turn comes. For example, forearm_l (4) hangs on upperarm_l (3), which hangs on body (1),
	/// which hangs on hips (0). An index pointing forward would find an empty slot, and that limb
	/// would be built as a second root with no hinge.
	/// </summary>
	internal static readonly int[] LimbParents = { -1, 0, 1, 1, 3, 1, 5, 0, 7, 0, 9 };

	/// <summary>
	/// Entry i belongs to LimbNames[i] and is passed to MenuScene.Node together with that limb's
	/// parent, in both the ragdoll and the skeleton.
	/// </summary>
	private static readonly Vector3[] LimbPositions =
	{
		new Vector3(0f, 1f, 0f), new Vector3(0f, 0.5f, 0f), new Vector3(0f, 0.6f, 0f),
		new Vector3(-0.15f, 0.4f, 0f), new Vector3(0f, -0.3f, 0f), new Vector3(0.15f, 0.4f, 0f), new Vector3(0f, -0.3f, 0f),
		new Vector3(-0.1f, -0.1f, 0f), new Vector3(0f, -0.45f, 0f), new Vector3(0.1f, -0.1f, 0f), new Vector3(0f, -0.45f, 0f)
	};

	/// <summary>
	/// Only the ragdoll's StickmanPhysicsLimb objects are moved to this layer, and BuildPlayer
	/// names it Player first.
	/// </summary>
	public const int PlayerLayer = 8;

	// With input (a level), the scene also gets the InputManager canvas and the player its jump direction arrow and weapons.
	public static StickmanPlayer BuildPlayer(Transform parent, bool withInput = false)
	{
		LayerMask.SetLayerName(PlayerBuilder.PlayerLayer, "Player");
		GameObject root = new GameObject("StickmanPlayer");
		// The root stays inactive while it is wired, so its components wake with their fields
		// already set.
		root.SetActive(false);
		root.transform.SetParent(parent, false);
		root.tag = "StickmanPlayer";
		StickmanPlayer player = root.AddComponent<StickmanPlayer>();
		StickmanPhysicsAnimation physicsAnimation = root.AddComponent<StickmanPhysicsAnimation>();
		// The layer loop below keys on StickmanPhysicsLimb, so the skeleton's animation limbs keep
		// their own layer.
		physicsAnimation.physicsController = PlayerBuilder.BuildRagdoll(root);
		physicsAnimation.physicsController.useAutoGrab = true;
		// This mask has only MapBuilder.GrabLayer's bit set.
		physicsAnimation.physicsController.grabMask = 1 << MapBuilder.GrabLayer;
		physicsAnimation.animationController = PlayerBuilder.BuildSkeleton(root.transform);
		physicsAnimation.stickmanWeaponIK = root.AddComponent<StickmanWeaponIK>();
		physicsAnimation.stickmanWeaponIK.animationController = physicsAnimation.animationController;
		foreach (Transform limb in root.GetComponentsInChildren<Transform>(true))
		{
			if (limb.GetComponent<StickmanPhysicsLimb>() != null)
			{
				limb.gameObject.layer = PlayerBuilder.PlayerLayer;
			}
		}
		EquipmentPlayerHolder equipment = root.AddComponent<EquipmentPlayerHolder>();
		equipment.physicsController = physicsAnimation.physicsController;
		equipment.animationController = physicsAnimation.animationController;
		equipment.equipmentItemsPrefabs = MenuOutfits.ItemPrefabs();
		player.physicsAnimationController = physicsAnimation;
		player.equipmentHolder = equipment;
		// physicsLimbs[0] is hips, the ragdoll root, so the death camera follows the hips for 3.
		player.death = new DeathData { tFollowSettings = CameraBuilder.Follow(physicsAnimation.physicsController.physicsLimbs[0].transform, TempCameraFollowEvent.OnPlayerDeath, 3f) };
		player.maxHealth = 100f;
		player.jumpForce = 20f;
		player.defaultJumpFromPositionForce = 8f;
		player.airTorqueForce = 5f;
		player.groundTorqueForce = 10f;
		player.minMaxRunAnimationSpeed = new Vector2(0.5f, 1.5f);
		player.maxCollisionDamageReducted = 80f;
		player.maxBulletDamageReducted = 80f;
		if (withInput)
		{
			InputManager input = PlayerBuilder.BuildInput(parent);
			// The true argument lets the search also reach inactive children.
			player.jumpDirectionArrow = input.GetComponentInChildren<JumpDirectionArrow>(true);
			// physicsLimbs[4] is forearm_l, so both guns hang from the left forearm.
			player.playerWeaponSystem = PlayerBuilder.BuildWeapons(root, physicsAnimation.physicsController.physicsLimbs[4].transform);
		}
		root.SetActive(true);
		return player;
	}

	// A limb each: Rigidbody, collider (the head a sphere), StickmanPhysicsLimb and (all but hips) a hinge to its parent.
	public static StickmanPhysicsController BuildRagdoll(GameObject root)
	{
		// Grounding is only tested against the Default layer.
		StickmanPhysicsController controller = root.AddComponent<StickmanPhysicsController>();
		controller.groundedLayerMask = LayerMask.GetMask("Default");
		StickmanPhysicsLimb[] limbs = new StickmanPhysicsLimb[PlayerBuilder.LimbNames.Length];
		for (int i = 0; i < limbs.Length; i++)
		{
			string name = PlayerBuilder.LimbNames[i];
			StickmanPhysicsLimb parentLimb = PlayerBuilder.LimbParents[i] < 0 ? null : limbs[PlayerBuilder.LimbParents[i]];
			GameObject go = MenuScene.Node(parentLimb != null ? parentLimb.transform : root.transform, name, PlayerBuilder.LimbPositions[i]);
			Rigidbody rb = go.AddComponent<Rigidbody>();
			// The head's sphere has radius 0.2, and every other limb's capsule has height 0.45.
			if (name == "head")
			{
				go.AddComponent<SphereCollider>().radius = 0.2f;
			}
			else
			{
				go.AddComponent<CapsuleCollider>().height = 0.45f;
			}
			StickmanPhysicsLimb limb = go.AddComponent<StickmanPhysicsLimb>();
			MenuScene.SetField(limb, "limbName", name);
			limb.physicsController = controller;
			limb.rb = rb;
			limb.physicsLimbType = parentLimb == null ? PhysicsLimbType.root : PhysicsLimbType.child;
			limb.collisionDamageModificator = 1f;
			// This is read right after AddComponent, so it holds the Rigidbody's default mass of
			// 1.
			limb.defaultLimbMass = rb.mass;
			limb.normalLimbColor = Color.white;
			if (parentLimb != null)
			{
				HingeJoint hj = go.AddComponent<HingeJoint>();
				hj.connectedBody = parentLimb.rb;
				hj.axis = Vector3.forward;
				// Each hinge turns about the z axis within -90 to 90 degrees, which keeps bending
				// in the x-y plane.
				hj.limits = new JointLimits { min = -90f, max = 90f };
				hj.useLimits = true;
				limb.hj = hj;
			}
			limbs[i] = limb;
		}
		controller.physicsLimbs = limbs;
		// The same array fills both lists, so every limb is also torque-controlled.
		controller.torqueControllPhysicsLimbs = limbs;
		// limbs[2] is the head.
		controller.comSphere = limbs[2].transform;
		// The grab limbs are the two forearms, indexes 4 and 6.
		controller.grabLimbs = new StickmanPhysicsController.GrabLimb[] { PlayerBuilder.GrabLimb(limbs[4]), PlayerBuilder.GrabLimb(limbs[6]) };
		controller.jointsFrequencyConditions = new StickmanPhysicsController.JointsFrequencyStateCondition[0];
		return controller;
	}

	// The jump start button (force bar, direction arrow), run start button and left (1) and right (-1) rotation buttons.
	public static InputManager BuildInput(Transform parent)
	{
		// An EventSystem is made only when none is current, so the buttons can receive pointer
		// events.
		if (EventSystem.current == null)
		{
			new GameObject("EventSystem").AddComponent<EventSystem>();
		}
		// The RectTransform is given at creation, so the canvas is laid out as UI from the start.
		GameObject canvas = new GameObject("InputCanvas", typeof(RectTransform));
		canvas.SetActive(false);
		canvas.transform.SetParent(parent, false);
		canvas.AddComponent<Canvas>();
		// The reference resolution is portrait: 1080 wide by 1920 high.
		canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1080f, 1920f);
		InputManager input = canvas.AddComponent<InputManager>();

		GameObject arrowObject = MenuScene.Child(canvas.transform, "JumpDirectionArrow");
		// The jump button below shares this arrow, and BuildPlayer finds the same instance again
		// through GetComponentInChildren.
		JumpDirectionArrow arrow = arrowObject.AddComponent<JumpDirectionArrow>();
		arrow.minAngle = 30f;
		arrow.maxAngle = 80f;
		arrow.progress = 50f;

		JumpStartButton jump = PlayerBuilder.Button<JumpStartButton>("JumpStartButton", canvas.transform);
		jump.forceBarImage = MenuScene.Child(MenuScene.Image(jump.transform, "ForceBar").transform, "Fill").AddComponent<Image>();
		jump.jumpDirectionArrow = arrow;
		jump.progressRaiseSpeed = 50f;

		RunStartButton run = PlayerBuilder.Button<RunStartButton>("RunStartButton", canvas.transform);
		run.runForce = 6f;

		PlayerBuilder.RotationButton("LeftRotationButton", canvas.transform, 1);
		PlayerBuilder.RotationButton("RightRotationButton", canvas.transform, -1);
		canvas.SetActive(true);
		return input;
	}

	private static T Button<T>(string name, Transform parent) where T : CustomButton
	{
		T button = MenuScene.Image(parent, name).gameObject.AddComponent<T>();
		// Each button acts as its own holder, because mainButtonHolder is set to the button's
		// transform.
		button.mainButtonHolder = button.transform;
		return button;
	}

	// The body's rotation buttons (the input canvas's) and the weapon's (the HUD's): 1 left, -1 right.
	internal static InGameRotationButton RotationButton(string name, Transform parent, int direction)
	{
		InGameRotationButton button = PlayerBuilder.Button<InGameRotationButton>(name, parent);
		button.direction = direction;
		return button;
	}

	// A gun a Player_Weapon module in the left hand, shooting the Default layer (the enemies); the pistol
	// is out, the sniper (slower, stronger) put away.
	private static PlayerWeaponSystem BuildWeapons(GameObject root, Transform hand)
	{
		PlayerWeaponSystem system = root.AddComponent<PlayerWeaponSystem>();
		// The array puts Pistol at 0 and Sniper at 1, the same order as the Player_Weapon enum
		// values.
		system.weapons = new[] { PlayerBuilder.Weapon(hand, "Pistol", 2f, 20f), PlayerBuilder.Weapon(hand, "Sniper", 0.5f, 40f) };
		system.currentWeapon = system.weapons[0];
		// Only the second gun is hidden; the first stays active as currentWeapon.
		system.weapons[1].gameObject.SetActive(false);
		return system;
	}

	private static PlayerWeapon Weapon(Transform hand, string name, float fireRate, float shotForce)
	{
		// Each gun is placed 0.25 below the forearm, and its shoot point 0.3 along the gun's x
		// axis.
		PlayerWeapon weapon = MenuScene.Node(hand, name, new Vector3(0f, -0.25f, 0f)).AddComponent<PlayerWeapon>();
		weapon.shootPoint = MenuScene.Node(weapon.transform, "ShootPoint", new Vector3(0.3f, 0f, 0f)).transform;
		weapon.fireRate = fireRate;
		weapon.shotForce = shotForce;
		weapon.maxShootRadius = 30f;
		// Shots test only the Default layer, so the player's own limbs on layer 8 are never hit.
		weapon.shootLayerMask = LayerMask.GetMask("Default");
		weapon.rotationSpeed = 30f;
		weapon.activated = true;
		return weapon;
	}

	// The animated skeleton: the same limbs with StickmanAnimationLimbs, under an Animator.
	private static StickmanAnimationController BuildSkeleton(Transform parent)
	{
		GameObject go = MenuScene.Node(parent, "AnimationSkeleton");
		StickmanAnimationController controller = go.AddComponent<StickmanAnimationController>();
		controller.animator = go.AddComponent<Animator>();
		StickmanAnimationLimb[] limbs = new StickmanAnimationLimb[PlayerBuilder.LimbNames.Length];
		for (int i = 0; i < limbs.Length; i++)
		{
			// This uses the same parent lookup as the ragdoll, so it depends on the same index
			// order.
			StickmanAnimationLimb parentLimb = PlayerBuilder.LimbParents[i] < 0 ? null : limbs[PlayerBuilder.LimbParents[i]];
			GameObject limbObject = MenuScene.Node(parentLimb != null ? parentLimb.transform : go.transform, PlayerBuilder.LimbNames[i], PlayerBuilder.LimbPositions[i]);
			StickmanAnimationLimb limb = limbObject.AddComponent<StickmanAnimationLimb>();
			MenuScene.SetField(limb, "limbName", PlayerBuilder.LimbNames[i]);
			limb.limb = limbObject.transform;
			limb.physicsLimbType = parentLimb == null ? PhysicsLimbType.root : PhysicsLimbType.child;
			// These limits match the ragdoll's hinge range of -90 to 90.
			limb.limits = new JointLimitsStruct { min = -90f, max = 90f };
			limbs[i] = limb;
		}
		controller.animationLimbs = limbs;
		// As in the ragdoll, the head (index 2) is the comSphere.
		controller.comSphere = limbs[2].transform;
		controller.defaultStuntCrossFade = 0.2f;
		return controller;
	}

	private static StickmanPhysicsController.GrabLimb GrabLimb(StickmanPhysicsLimb limb)
	{
		// A grab acts on the limb's own Rigidbody, at its own transform.
		return new StickmanPhysicsController.GrabLimb { limb = limb.rb, grabPoint = limb.transform };
	}
}
