// The destroy levels' scenes "Killer_<id>" (GameControllerBase.LevelSceneName(GameType.killer_Destroy, id)): the
// KillerGC with its level, the player, two armed enemies, the dialogs, the ammo and the level's UI and services.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class KillerScene
{
	/// <summary>
	/// Each enemy's maxHealth, set in BuildEnemy.
	/// </summary>
	public const int EnemyHealth = 100;

	/// <summary>
	/// Passed as both arguments of the level's LimitedAmmoSupplyModule in BuildUi.
	/// </summary>
	public const int LevelAmmo = 7;

	/// <summary>
	/// Copied to AmmoController.bonusPerAmmo in BuildUi.
	/// </summary>
	public const int BonusPerAmmo = 10;

	/// <summary>
	/// The root stays inactive while every part is added, so no component's Awake or OnEnable runs
	/// on a half-built scene; all of them start together when the root is activated at the end.
	/// </summary>
	public static void Build(int levelId)
	{
		MenuShops.EnsureGameData();
		GameObject root = new GameObject("Killer");
		root.SetActive(false);
		// The dialogs come first: KillerGC reaches DialogController as soon as it is enabled.
		KillerScene.BuildUi(root.transform);
		// Made after BuildUi, whose DialogController must already exist by the time the root is
		// activated.
		KillerGC game = MenuScene.Node(root.transform, "KillerGC").AddComponent<KillerGC>();
		game.levelID = levelId;
		game.levelType = (int)GameType.killer_Destroy;
		StickmanPlayer player = PlayerBuilder.BuildPlayer(root.transform, true);
		// The level's HUD, as a running level's.
		CanvasManager canvasManager = root.transform.Find("Canvas").gameObject.AddComponent<CanvasManager>();
		canvasManager.fog = MenuScene.Image(canvasManager.transform, "Fog");
		// The HUD has to exist before MenuOutfits.BuildLevel, which reads its moneyText,
		// stuntsManager and beforeStartGroup.
		canvasManager.inGameCanvasController = ParkourScene.BuildHud(canvasManager.transform, root);
		MenuOutfits.BuildLevel(canvasManager);
		// The second enemy stands higher, so a shot can pass over the first.
		game.enemies = new List<StickmanEnemy>
		{
			KillerScene.BuildEnemy(root.transform, "Enemy1", new Vector3(6f, 0f, 0f)),
			KillerScene.BuildEnemy(root.transform, "Enemy2", new Vector3(9f, 2f, 0f))
		};
		// The camera gets two temporary follows: the player's death and the first enemy's death.
		// The second enemy adds none.
		CameraBuilder.BuildCamera(root.transform, player.transform, player.death.tFollowSettings, game.enemies[0].death.tFollowSettings);
		MapBuilder.Killer(root.transform, levelId);
		root.SetActive(true);
	}

	/// <summary>
	/// Canvas children (dialogs, black panel, shop) hang under the canvas, while the target marker
	/// and the services go directly under the level root.
	/// </summary>
	private static void BuildUi(Transform parent)
	{
		GameObject canvas = MenuScene.Child(parent, "Canvas");
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1080f, 1920f);

		GameObject dialogsObject = MenuScene.Child(canvas.transform, "Dialogs");
		DialogController dialogs = dialogsObject.AddComponent<DialogController>();
		dialogs.dynamicDialog = MenuScene.Image(dialogsObject.transform, "DynamicDialog").gameObject;
		dialogs.titleText = MenuScene.Text(dialogs.dynamicDialog.transform, "Title");
		dialogs.messageText = MenuScene.Text(dialogs.dynamicDialog.transform, "Message");
		dialogs.buttons = new DialogButton[] { KillerScene.Button(dialogs.dynamicDialog.transform, "Button1"), KillerScene.Button(dialogs.dynamicDialog.transform, "Button2") };
		// Hidden only after its title, message and buttons have been created under it.
		dialogs.dynamicDialog.SetActive(false);
		dialogs.levelTutorial = MenuScene.Child(dialogsObject.transform, "LevelTutorial");
		MenuScene.Text(dialogs.levelTutorial.transform, "Text", "Shoot the enemies");
		GameObject shotTutorial = MenuScene.Child(dialogsObject.transform, "TutorialForShotDialog");
		shotTutorial.AddComponent<TutorialForShotDialog>();
		MenuScene.Text(shotTutorial.transform, "Text", "Aim and shoot");
		shotTutorial.SetActive(false);
		// A world node under the level root, not under the canvas, hidden until used.
		dialogs.targetMarker = MenuScene.Node(parent, "TargetMarker").transform;
		dialogs.targetMarker.gameObject.SetActive(false);

		Image blackPanel = MenuScene.Image(canvas.transform, "BlackPanel");
		blackPanel.color = new Color(0f, 0f, 0f, 0.5f);
		blackPanel.gameObject.AddComponent<BlackPanel>();

		GameObject shop = MenuScene.Child(canvas.transform, "StickmanShop");
		shop.AddComponent<StickmanShopController>().ammoValueText = MenuScene.Text(shop.transform, "AmmoValue");

		GameObject services = MenuScene.Node(parent, "LevelServices");
		AmmoController ammo = services.AddComponent<AmmoController>();
		// The same LevelAmmo value goes into both constructor arguments.
		ammo.ammoSupplyModule = new LimitedAmmoSupplyModule(KillerScene.LevelAmmo, KillerScene.LevelAmmo);
		ammo.bonusPerAmmo = KillerScene.BonusPerAmmo;
		services.AddComponent<SceneLoader>();
	}

	// An enemy on a ragdoll like the player's, with a health bar and a pistol hinged to its left forearm.
	private static StickmanEnemy BuildEnemy(Transform parent, string name, Vector3 position)
	{
		GameObject go = MenuScene.Node(parent, name, position);
		// Tag set before the components are added, so it is already in place when the root is
		// activated.
		go.tag = "StickmanEnemy";
		StickmanPhysicsAnimation physicsAnimation = go.AddComponent<StickmanPhysicsAnimation>();
		physicsAnimation.physicsController = PlayerBuilder.BuildRagdoll(go);
		StickmanWeaponIK weaponIK = go.AddComponent<StickmanWeaponIK>();
		StickmanEnemy enemy = go.AddComponent<StickmanEnemy>();
		enemy.physicsAnimation = physicsAnimation;
		enemy.stickmanWeaponIK = weaponIK;
		enemy.maxHealth = KillerScene.EnemyHealth;
		enemy.weaponType = StickmanEnemyWeaponType.Pistol;
		// The death follow tracks the ragdoll's first physics limb and zooms the orthographic
		// camera to size 3 on OnEnemyDeath.
		enemy.death = new DeathData { tFollowSettings = CameraBuilder.Follow(physicsAnimation.physicsController.physicsLimbs[0].transform, TempCameraFollowEvent.OnEnemyDeath, 3f) };
		enemy.healthbar = MenuScene.Node(go.transform, "Healthbar", new Vector3(0f, 2.6f, 0f)).AddComponent<WorldHealthbar>();

		// The true argument includes inactive children; First throws if BuildRagdoll made no limb
		// named "forearm_l".
		StickmanPhysicsLimb hand = go.GetComponentsInChildren<StickmanPhysicsLimb>(true).First(limb => limb.name == "forearm_l");
		GameObject gun = MenuScene.Node(hand.transform, "Pistol", new Vector3(0f, -0.25f, 0f));
		EnemyWeapon weapon = gun.AddComponent<EnemyWeapon>();
		weapon.rb = gun.AddComponent<Rigidbody>();
		// The hinge joins the pistol's own Rigidbody to the forearm's body, so the gun swings with
		// the hand instead of being a rigid child.
		weapon.limbConnectionJoint = gun.AddComponent<HingeJoint>();
		weapon.limbConnectionJoint.connectedBody = hand.rb;
		weapon.shootPoint = MenuScene.Node(gun.transform, "ShootPoint", new Vector3(0.3f, 0f, 0f)).transform;
		weapon.fireRate = 1f;
		weapon.maxShootRadius = 20f;
		weapon.recoilForce = 0.5f;
		weapon.shotForce = 400f;
		weapon.minShotAngleThreshold = 10f;
		weapon.shotTrailTime = 0.1f;
		// A mask with only the player layer's bit set.
		weapon.shootLayerMask = 1 << PlayerBuilder.PlayerLayer;
		weapon.weaponIK = weaponIK;
		weapon.weaponSettings = new AIWeaponSettings();
		weapon.spawnedWeapon = gun;
		weapon.activated = true;
		enemy.enemyWeapon = weapon;
		// Weapon and IK refer to each other: the IK aims the current weapon from the gun's
		// transform.
		weaponIK.currentWeapon = weapon;
		weaponIK.directionStartPoint = gun.transform;
		return enemy;
	}

	/// <summary>
	/// Builds a plain DialogButton whose image is the one on the created Button, with a "Label"
	/// text under that image.
	/// </summary>
	private static DialogButton Button(Transform parent, string name)
	{
		DialogButton button = new DialogButton();
		button.buttonComponent = MenuScene.Button(parent, name);
		button.buttonImage = button.buttonComponent.image;
		button.buttonText = MenuScene.Text(button.buttonImage.transform, "Label");
		return button;
	}
}
