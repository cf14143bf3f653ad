// The running levels' scenes "Parkour_<id>" (GameControllerBase.LevelSceneName(GameType.parkour_Running, id)): the
// ParkourGC, the level data, the player with its input, the finish, the HUD, the result canvas with its popups and
// the outfit and abilities screens (MenuOutfits.BuildLevel).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class ParkourScene
{
	public const int Lifes = 3;

	public static readonly Vector3 FinishPosition = new Vector3(30f, 0f, 0f);

	public static void Build(int levelId)
	{
		MenuShops.EnsureGameData();
		MenuServices.Build();
		MenuScene.BuildGameConfig();
		GameObject root = new GameObject("Parkour");
		root.SetActive(false);
		ParkourGC game = MenuScene.Node(root.transform, "GameController").AddComponent<ParkourGC>();
		game.levelID = levelId;
		game.levelType = (int)GameType.parkour_Running;
		game.maxPlayerLifesCount = ParkourScene.Lifes;
		StickmanPlayer player = PlayerBuilder.BuildPlayer(root.transform, true);

		GameObject finishObject = MenuScene.Node(root.transform, "Finish", ParkourScene.FinishPosition);
		BoxCollider finishCollider = finishObject.AddComponent<BoxCollider>();
		finishCollider.isTrigger = true;
		finishCollider.size = new Vector3(1f, 4f, 1f);
		finishObject.AddComponent<Finish>().playerMask = LayerMask.GetMask("Player");

		GameObject canvas = MenuScene.Child(root.transform, "Canvas");
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1080f, 1920f);
		CanvasManager canvasManager = canvas.AddComponent<CanvasManager>();
		canvasManager.fog = MenuScene.Child(canvas.transform, "Fog").AddComponent<Image>();
		canvasManager.inGameCanvasController = ParkourScene.BuildHud(canvas.transform, root);
		// Every third level starts with the hold-and-release jump.
		if (levelId % 3 == 0)
		{
			canvasManager.inGameCanvasController.runStartInputType = RunStartInputType.jump;
		}
		canvasManager.gameResultCanvas = ParkourScene.BuildResult(canvas.transform, canvasManager.inGameCanvasController);
		// The camera zooms in on the player's death (its death follow) and out on it at the run's start.
		CameraFollow follow = CameraBuilder.BuildCamera(root.transform, player.transform, player.death.tFollowSettings, CameraBuilder.Follow(player.death.tFollowSettings.target, TempCameraFollowEvent.OnCameraRunStart, 7f));
		// The intro move: the camera comes in from its offset while control is blocked.
		MenuScene.SetField(follow.cam.gameObject.AddComponent<StartMoveCamera>(), "cameraFollow", follow);
		MenuOutfits.BuildLevel(canvasManager);
		MapBuilder.Parkour(root.transform);
		// The input canvas's rotation buttons are the direction tutorial buttons.
		foreach (InGameRotationButton rotation in root.GetComponentInChildren<InputManager>(true).GetComponentsInChildren<InGameRotationButton>(true))
		{
			ParkourScene.Tutorial(rotation, 0);
		}
		// A running level's gun has ammo without end.
		MenuScene.Node(root.transform, "Ammo").AddComponent<AmmoController>().ammoSupplyModule = new InfiniteAmmoSupplyModule();
		root.SetActive(true);
	}

	// The HUD: the before-start hint (the start buttons are the input canvas's), the after-start buttons, the info
	// bar, health bar, money (the top bar), weapon group, notification bar and the in-game menu.
	internal static InGameCanvasController BuildHud(Transform parent, GameObject root)
	{
		GameObject go = MenuScene.Child(parent, "InGameCanvas");
		InGameCanvasController hud = go.AddComponent<InGameCanvasController>();
		hud.runStartInputType = RunStartInputType.run;
		hud.runStartButton = root.GetComponentInChildren<RunStartButton>(true);
		hud.jumpStartButton = root.GetComponentInChildren<JumpStartButton>(true);
		hud.fadeExceptions = new CanvasRenderer[0];
		hud.beforeStartGroup = MenuScene.Child(go.transform, "BeforeStartGroup");
		MenuScene.Text(hud.beforeStartGroup.transform, "Hint", "Press run");
		hud.afterStartGroup = MenuScene.Child(go.transform, "AfterStartGroup");
		Transform after = hud.afterStartGroup.transform;
		MenuScene.Button(after, "ButtonRestart", "Restart", hud.Restart);
		MenuScene.Button(after, "ButtonMenu", "Menu", hud.ActivateInGameMenu);
		MenuScene.Button(after, "ButtonJump", "Jump", hud.SendJumpInput);
		hud.ungrabButton = MenuScene.Button(after, "ButtonUngrab", "Let go", hud.HandleUngrabButtonClick).gameObject;
		hud.inGameStuntButtons = new[] { ParkourScene.StuntButton(after, "StuntLeft"), ParkourScene.StuntButton(after, "StuntRight") };
		GameObject poses = MenuScene.Child(go.transform, "Poses");
		poses.SetActive(false);
		hud.stuntsManager = poses.AddComponent<StuntShopManager>();
		hud.stuntsManager.stuntIcons = MenuOutfits.StuntIcons();

		hud.infoBarGroup = MenuScene.Child(go.transform, "InfoBar");
		hud.gameInfoBar = hud.infoBarGroup.AddComponent<GameInfoBar>();
		hud.gameInfoBar.levelInfoText = MenuScene.Text(hud.infoBarGroup.transform, "LevelInfo");
		hud.parkourInfoBarLayoutGroup = MenuScene.Child(hud.infoBarGroup.transform, "ParkourInfo");
		hud.lifesCountParkourText = MenuScene.Text(hud.parkourInfoBarLayoutGroup.transform, "Lifes");
		hud.killerInfoBarLayoutGroup = MenuScene.Child(hud.infoBarGroup.transform, "KillerInfo");
		hud.lifesCountKillerText = MenuScene.Text(hud.killerInfoBarLayoutGroup.transform, "Lifes");
		hud.enemiesCountText = MenuScene.Text(hud.killerInfoBarLayoutGroup.transform, "Enemies");
		Image healthbar = MenuScene.Image(hud.infoBarGroup.transform, "Healthbar");
		hud.playerHealthbar = healthbar.gameObject.AddComponent<UIHealthbar>();
		hud.playerHealthbar.fillImage = MenuScene.Image(healthbar.transform, "Fill");
		hud.playerHealthbar.fillImage.type = Image.Type.Filled;

		GameObject topBar = MenuScene.Child(go.transform, "TopBar");
		topBar.AddComponent<TopBar>();
		MenuScene.Image(topBar.transform, "IconCoin");
		hud.moneyText = MenuScene.Text(topBar.transform, "Money");

		hud.playerWeaponGroup = MenuScene.Child(go.transform, "PlayerWeaponGroup");
		MenuScene.Button(hud.playerWeaponGroup.transform, "ButtonWeapon", "Weapon", hud.PlayerWeaponMenuClick);
		hud.playerWeaponActivationGroup = MenuScene.Child(hud.playerWeaponGroup.transform, "WeaponActivation");
		Transform aim = hud.playerWeaponActivationGroup.transform;
		hud.playerWeaponUseImage = MenuScene.Button(aim, "ButtonFire", "Fire", hud.ActivatePlayerWeapon).image;
		MenuScene.Button(aim, "ButtonClose", "Close", hud.DeactivatePlayerWeapon);
		hud.weaponRotateLeftButton = PlayerBuilder.RotationButton("WeaponRotateLeft", aim, 1);
		hud.weaponRotateRightButton = PlayerBuilder.RotationButton("WeaponRotateRight", aim, -1);
		hud.weaponLockedNotification = MenuScene.Text(go.transform, "WeaponLocked", "Weapon locked");
		hud.weaponLockedNotification.gameObject.SetActive(false);
		hud.notificationBarRoot = MenuScene.Child(go.transform, "NotificationBar");
		hud.notificationBarText = MenuScene.Text(hud.notificationBarRoot.transform, "Text");

		hud.gameMenuRoot = MenuScene.Child(go.transform, "GameMenu");
		Transform menu = hud.gameMenuRoot.transform;
		MenuScene.Button(menu, "ButtonResume", "Resume", hud.ExitMenu);
		MenuScene.Button(menu, "ButtonRestart", "Restart", hud.RestartHard);
		MenuScene.Button(menu, "ButtonSkip", "Skip level", hud.SkipLevel);
		MenuScene.Button(menu, "ButtonMainMenu", "Main menu", hud.GotoMainMenu);
		return hud;
	}

	// A stunt button: a tap plays its stunt (its pointer-down call) and, as the pose tutorial button, the pose hint.
	private static InGameStuntButton StuntButton(Transform parent, string name)
	{
		Button button = MenuScene.Button(parent, name);
		InGameStuntButton stunt = button.gameObject.AddComponent<InGameStuntButton>();
		stunt.stuntIconImage = button.image;
		button.onClick.AddListener(stunt.OnPointerDown);
		ParkourScene.Tutorial(stunt, 1);
		return stunt;
	}

	// A TutorialButton of the state (0: direction, 1: pose) on the button.
	private static void Tutorial(Component button, int state)
	{
		MenuScene.SetField(button.gameObject.AddComponent<TutorialButton>(), "state", state);
	}

	// The win and lose groups of both modes (hidden; the running ones with their buttons), and the popup prefabs.
	private static GameResultCanvas BuildResult(Transform parent, InGameCanvasController hud)
	{
		GameObject go = MenuScene.Child(parent, "GameResultCanvas");
		GameResultCanvas result = go.AddComponent<GameResultCanvas>();
		result.fadeExceptions = new CanvasRenderer[0];
		result.parkourWinGroup = MenuScene.Child(go.transform, "ParkourWinGroup");
		Transform win = result.parkourWinGroup.transform;
		MenuScene.Text(win, "Title", "Level complete");
		result.parkourWinRewardText = MenuScene.Text(win, "Reward");
		result.parkourNextLevelButton = MenuScene.Button(win, "ButtonNext", "Next", hud.NextLevel).gameObject;
		MenuScene.Button(win, "ButtonMainMenu", "Main menu", hud.GotoMainMenu);
		result.parkourLoseGroup = MenuScene.Child(go.transform, "ParkourLoseGroup");
		Transform lose = result.parkourLoseGroup.transform;
		MenuScene.Text(lose, "Title", "Level failed");
		MenuScene.Button(lose, "ButtonRestart", "Restart", hud.RestartHard);
		result.parkourSkipButton = MenuScene.Button(lose, "ButtonSkip", "Skip level", hud.SkipLevel).gameObject;
		MenuScene.Button(lose, "ButtonMainMenu", "Main menu", hud.GotoMainMenu);
		result.killerWinGroup = MenuScene.Child(go.transform, "KillerWinGroup");
		result.killerWinRewardText = MenuScene.Text(result.killerWinGroup.transform, "Reward");
		result.killerLoseGroup = MenuScene.Child(go.transform, "KillerLoseGroup");
		foreach (GameObject group in new[] { result.parkourWinGroup, result.parkourLoseGroup, result.killerWinGroup, result.killerLoseGroup })
		{
			group.SetActive(false);
		}

		// Prefab roots are made inactive, so their components do not wake while they are built.
		GameObject tooHard = new GameObject("TooHardPopup", typeof(RectTransform));
		tooHard.SetActive(false);
		result.tooHardPopup = tooHard.AddComponent<TooHardPopup>();
		MenuScene.Text(tooHard.transform, "Title", "Too hard?");
		ParkourScene.PrefabButton(tooHard.transform, "ButtonWatchVideo", "Skip with a video", result.tooHardPopup);
		ParkourScene.PrefabButton(tooHard.transform, "ButtonExit", "No thanks", result.tooHardPopup);
		Frames.MakePrefab(tooHard);
		tooHard.SetActive(true);

		GameObject nextMode = new GameObject("NextModePopup", typeof(RectTransform));
		nextMode.SetActive(false);
		nextMode.transform.localScale = Vector3.zero;
		result.nextModePopup = nextMode.AddComponent<NextModePopup>();
		MenuScene.Text(nextMode.transform, "Title", "Every running level done!");
		GameObject buttons = MenuScene.Child(nextMode.transform, "Buttons");
		ParkourScene.PrefabButton(buttons.transform, "ButtonYes", "Outfits", result.nextModePopup);
		ParkourScene.PrefabButton(buttons.transform, "ButtonNo", "Destroy mode", result.nextModePopup);
		MenuScene.SetField(result.nextModePopup, "running", new List<GameObject> { buttons });
		MenuScene.SetField(result.nextModePopup, "destroy", new List<GameObject> { buttons });
		Frames.MakePrefab(nextMode);
		nextMode.SetActive(true);
		return result;
	}

	// A button's inspector click call to its popup's method of the button's name: Unity points it at the popup's
	// copy when the prefab is instantiated, so the copy wires it when it wakes.
	public class ClickCall : MonoBehaviour
	{
		public MonoBehaviour target;

		public string method;

		private void Awake()
		{
			base.GetComponent<Button>().onClick.AddListener(() => this.target.SendMessage(this.method));
		}
	}

	private static void PrefabButton(Transform parent, string name, string label, MonoBehaviour target)
	{
		ClickCall call = MenuScene.Button(parent, name, label).gameObject.AddComponent<ClickCall>();
		call.target = target;
		call.method = name;
	}
}
