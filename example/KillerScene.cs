// The destroy levels' scenes "Killer_<id>" (GameControllerBase.LevelSceneName(GameType.killer_Destroy, id)): the
// KillerGC with its level, the player, two enemies armed with a pistol, and the level's UI and services: the dialogs
// (DialogController with the dynamic dialog, the level tutorial and the shot tutorial), the ammo (AmmoController), the
// shop's ammo value, the black panel and the SceneLoader. The saved data (GameData) is kept over scene loads.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class KillerScene
{
	public const int EnemyHealth = 100;

	public const int LevelAmmo = 7;

	public const int BonusPerAmmo = 10;

	/// <summary>
	/// Builds the scene of destroy level levelId (1-based).
	/// </summary>
	public static void Build(int levelId)
	{
		MenuShops.EnsureGameData();
		GameObject root = new GameObject("Killer");
		root.SetActive(false);
		// The dialogs come first: KillerGC reaches DialogController as soon as it is enabled.
		KillerScene.BuildUi(root.transform);
		GameObject controllerObject = new GameObject("KillerGC");
		controllerObject.transform.SetParent(root.transform, false);
		KillerGC game = controllerObject.AddComponent<KillerGC>();
		game.levelID = levelId;
		game.levelType = (int)GameType.killer_Destroy;
		StickmanPlayer player = PlayerBuilder.BuildPlayer(root.transform);
		MenuScene.SetField(game, "_stickmanPlayer", player);
		game.enemies = new List<StickmanEnemy>
		{
			KillerScene.BuildEnemy(root.transform, "Enemy1", new Vector3(6f, 0f, 0f)),
			KillerScene.BuildEnemy(root.transform, "Enemy2", new Vector3(9f, 0f, 0f))
		};
		CameraBuilder.BuildCamera(root.transform, player.transform);
		root.SetActive(true);
	}

	private static void BuildUi(Transform parent)
	{
		GameObject canvas = KillerScene.Ui("Canvas", parent);
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1080f, 1920f);

		GameObject dialogsObject = KillerScene.Ui("Dialogs", canvas.transform);
		DialogController dialogs = dialogsObject.AddComponent<DialogController>();
		dialogs.dynamicDialog = KillerScene.Ui("DynamicDialog", dialogsObject.transform);
		dialogs.dynamicDialog.AddComponent<Image>();
		dialogs.titleText = KillerScene.Text(dialogs.dynamicDialog.transform, "Title", "");
		dialogs.messageText = KillerScene.Text(dialogs.dynamicDialog.transform, "Message", "");
		dialogs.buttons = new DialogButton[] { KillerScene.Button(dialogs.dynamicDialog.transform, "Button1"), KillerScene.Button(dialogs.dynamicDialog.transform, "Button2") };
		dialogs.dynamicDialog.SetActive(false);
		dialogs.levelTutorial = KillerScene.Ui("LevelTutorial", dialogsObject.transform);
		KillerScene.Text(dialogs.levelTutorial.transform, "Text", "Shoot the enemies");
		GameObject shotTutorial = KillerScene.Ui("TutorialForShotDialog", dialogsObject.transform);
		shotTutorial.AddComponent<TutorialForShotDialog>();
		KillerScene.Text(shotTutorial.transform, "Text", "Aim and shoot");
		shotTutorial.SetActive(false);
		dialogs.targetMarker = new GameObject("TargetMarker").transform;
		dialogs.targetMarker.SetParent(parent, false);
		dialogs.targetMarker.gameObject.SetActive(false);

		GameObject blackPanel = KillerScene.Ui("BlackPanel", canvas.transform);
		blackPanel.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
		blackPanel.AddComponent<BlackPanel>();

		GameObject shop = KillerScene.Ui("StickmanShop", canvas.transform);
		shop.AddComponent<StickmanShopController>().ammoValueText = KillerScene.Text(shop.transform, "AmmoValue", "");

		GameObject services = new GameObject("LevelServices");
		services.transform.SetParent(parent, false);
		AmmoController ammo = services.AddComponent<AmmoController>();
		ammo.ammoSupplyModule = new LimitedAmmoSupplyModule(KillerScene.LevelAmmo, KillerScene.LevelAmmo);
		ammo.bonusPerAmmo = KillerScene.BonusPerAmmo;
		services.AddComponent<SceneLoader>();
	}

	/// <summary>
	/// An enemy (tag "StickmanEnemy") on a ragdoll like the player's, with its health bar and a pistol in the left
	/// hand: the pistol hangs on a hinge to the forearm, aims with the enemy's StickmanWeaponIK and shoots at the
	/// player's layer.
	/// </summary>
	private static StickmanEnemy BuildEnemy(Transform parent, string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		go.transform.localPosition = position;
		go.tag = "StickmanEnemy";
		StickmanPhysicsAnimation physicsAnimation = go.AddComponent<StickmanPhysicsAnimation>();
		physicsAnimation.physicsController = PlayerBuilder.BuildRagdoll(go);
		StickmanWeaponIK weaponIK = go.AddComponent<StickmanWeaponIK>();
		StickmanEnemy enemy = go.AddComponent<StickmanEnemy>();
		enemy.physicsAnimation = physicsAnimation;
		enemy.stickmanWeaponIK = weaponIK;
		enemy.maxHealth = KillerScene.EnemyHealth;
		enemy.weaponType = StickmanEnemyWeaponType.Pistol;
		enemy.death = new DeathData();
		GameObject bar = new GameObject("Healthbar");
		bar.transform.SetParent(go.transform, false);
		bar.transform.localPosition = new Vector3(0f, 2.6f, 0f);
		enemy.healthbar = bar.AddComponent<WorldHealthbar>();

		StickmanPhysicsLimb hand = go.GetComponentsInChildren<StickmanPhysicsLimb>(true).First(limb => limb.name == "forearm_l");
		GameObject gun = new GameObject("Pistol");
		gun.transform.SetParent(hand.transform, false);
		gun.transform.localPosition = new Vector3(0f, -0.25f, 0f);
		EnemyWeapon weapon = gun.AddComponent<EnemyWeapon>();
		weapon.rb = gun.AddComponent<Rigidbody>();
		weapon.limbConnectionJoint = gun.AddComponent<HingeJoint>();
		weapon.limbConnectionJoint.connectedBody = hand.rb;
		weapon.shootPoint = new GameObject("ShootPoint").transform;
		weapon.shootPoint.SetParent(gun.transform, false);
		weapon.shootPoint.localPosition = new Vector3(0.3f, 0f, 0f);
		weapon.fireRate = 1f;
		weapon.maxShootRadius = 20f;
		weapon.recoilForce = 0.5f;
		weapon.shotForce = 400f;
		weapon.minShotAngleThreshold = 10f;
		weapon.shotTrailTime = 0.1f;
		weapon.shootLayerMask = 1 << PlayerBuilder.PlayerLayer;
		weapon.weaponIK = weaponIK;
		weapon.weaponSettings = new AIWeaponSettings();
		weapon.spawnedWeapon = gun;
		weapon.activated = true;
		enemy.enemyWeapon = weapon;
		weaponIK.currentWeapon = weapon;
		weaponIK.directionStartPoint = gun.transform;
		return enemy;
	}

	private static GameObject Ui(string name, Transform parent)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent, false);
		return go;
	}

	private static Text Text(Transform parent, string name, string text)
	{
		Text label = KillerScene.Ui(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	private static DialogButton Button(Transform parent, string name)
	{
		DialogButton button = new DialogButton();
		button.buttonImage = KillerScene.Ui(name, parent).AddComponent<Image>();
		button.buttonComponent = button.buttonImage.gameObject.AddComponent<Button>();
		button.buttonComponent.image = button.buttonImage;
		button.buttonText = KillerScene.Text(button.buttonImage.transform, "Label", "");
		return button;
	}
}
