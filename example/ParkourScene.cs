// The running levels' scenes "Parkour_<id>" (GameControllerBase.LevelSceneName(GameType.parkour_Running, id)): the
// ParkourGC with its level and lives, the level data (GameConfig, as the menu builds it), the player with its input
// canvas, the finish, and the canvas (CanvasManager) with the level HUD (InGameCanvasController) and the result canvas
// (GameResultCanvas with its too-hard and next-mode popup prefabs). The saved data and the services (ads, analytics)
// are kept over scene loads, made once. Art is blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class ParkourScene
{
	public const int Lifes = 3;

	public static readonly Vector3 FinishPosition = new Vector3(30f, 0f, 0f);

	/// <summary>
	/// Builds the scene of running level levelId (1-based).
	/// </summary>
	public static void Build(int levelId)
	{
		MenuShops.EnsureGameData();
		MenuServices.Build();
		MenuScene.BuildGameConfig();
		GameObject root = new GameObject("Parkour");
		root.SetActive(false);
		GameObject controllerObject = new GameObject("GameController");
		controllerObject.transform.SetParent(root.transform, false);
		ParkourGC game = controllerObject.AddComponent<ParkourGC>();
		game.levelID = levelId;
		game.levelType = (int)GameType.parkour_Running;
		game.maxPlayerLifesCount = ParkourScene.Lifes;
		StickmanPlayer player = PlayerBuilder.BuildPlayer(root.transform, true);
		MenuScene.SetField(game, "_stickmanPlayer", player);

		GameObject finishObject = new GameObject("Finish");
		finishObject.transform.SetParent(root.transform, false);
		finishObject.transform.localPosition = ParkourScene.FinishPosition;
		BoxCollider finishCollider = finishObject.AddComponent<BoxCollider>();
		finishCollider.isTrigger = true;
		finishCollider.size = new Vector3(1f, 4f, 1f);
		finishObject.AddComponent<Finish>().playerMask = LayerMask.GetMask("Player");

		GameObject canvas = ParkourScene.Ui("Canvas", root.transform);
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1080f, 1920f);
		CanvasManager canvasManager = canvas.AddComponent<CanvasManager>();
		canvasManager.fog = ParkourScene.Ui("Fog", canvas.transform).AddComponent<Image>();
		canvasManager.inGameCanvasController = ParkourScene.BuildHud(canvas.transform, root);
		canvasManager.gameResultCanvas = ParkourScene.BuildResult(canvas.transform, canvasManager.inGameCanvasController);
		CameraBuilder.BuildCamera(root.transform, player.transform);
		root.SetActive(true);
	}

	/// <summary>
	/// The level HUD: the before-start hint (the start buttons are the input canvas's), the after-start buttons,
	/// the info bar (level, lives of each mode, enemies), health bar, money (the top bar), weapon group,
	/// notification bar and the in-game menu.
	/// </summary>
	private static InGameCanvasController BuildHud(Transform parent, GameObject root)
	{
		GameObject go = ParkourScene.Ui("InGameCanvas", parent);
		InGameCanvasController hud = go.AddComponent<InGameCanvasController>();
		hud.runStartInputType = RunStartInputType.run;
		hud.runStartButton = root.GetComponentInChildren<RunStartButton>(true);
		hud.jumpStartButton = root.GetComponentInChildren<JumpStartButton>(true);
		hud.fadeExceptions = new CanvasRenderer[0];
		hud.beforeStartGroup = ParkourScene.Ui("BeforeStartGroup", go.transform);
		ParkourScene.Text(hud.beforeStartGroup.transform, "Hint", "Press run");
		hud.afterStartGroup = ParkourScene.Ui("AfterStartGroup", go.transform);
		ParkourScene.Button(hud.afterStartGroup.transform, "ButtonRestart", "Restart", hud.Restart);
		ParkourScene.Button(hud.afterStartGroup.transform, "ButtonMenu", "Menu", hud.ActivateInGameMenu);
		ParkourScene.Button(hud.afterStartGroup.transform, "ButtonJump", "Jump", hud.SendJumpInput);
		hud.ungrabButton = ParkourScene.Button(hud.afterStartGroup.transform, "ButtonUngrab", "Let go", hud.HandleUngrabButtonClick).gameObject;

		hud.infoBarGroup = ParkourScene.Ui("InfoBar", go.transform);
		hud.gameInfoBar = hud.infoBarGroup.AddComponent<GameInfoBar>();
		hud.gameInfoBar.levelInfoText = ParkourScene.Text(hud.infoBarGroup.transform, "LevelInfo", "");
		hud.parkourInfoBarLayoutGroup = ParkourScene.Ui("ParkourInfo", hud.infoBarGroup.transform);
		hud.lifesCountParkourText = ParkourScene.Text(hud.parkourInfoBarLayoutGroup.transform, "Lifes", "");
		hud.killerInfoBarLayoutGroup = ParkourScene.Ui("KillerInfo", hud.infoBarGroup.transform);
		hud.lifesCountKillerText = ParkourScene.Text(hud.killerInfoBarLayoutGroup.transform, "Lifes", "");
		hud.enemiesCountText = ParkourScene.Text(hud.killerInfoBarLayoutGroup.transform, "Enemies", "");
		GameObject healthbar = ParkourScene.Ui("Healthbar", hud.infoBarGroup.transform);
		healthbar.AddComponent<Image>();
		hud.playerHealthbar = healthbar.AddComponent<UIHealthbar>();
		hud.playerHealthbar.fillImage = ParkourScene.Ui("Fill", healthbar.transform).AddComponent<Image>();
		hud.playerHealthbar.fillImage.type = Image.Type.Filled;

		GameObject topBar = ParkourScene.Ui("TopBar", go.transform);
		topBar.AddComponent<TopBar>();
		ParkourScene.Ui("IconCoin", topBar.transform).AddComponent<Image>().sprite = MenuScene.Sprite(64, 64);
		hud.moneyText = ParkourScene.Text(topBar.transform, "Money", "");

		hud.playerWeaponGroup = ParkourScene.Ui("PlayerWeaponGroup", go.transform);
		hud.playerWeaponActivationGroup = ParkourScene.Ui("WeaponActivation", hud.playerWeaponGroup.transform);
		hud.notificationBarRoot = ParkourScene.Ui("NotificationBar", go.transform);
		hud.notificationBarText = ParkourScene.Text(hud.notificationBarRoot.transform, "Text", "");

		hud.gameMenuRoot = ParkourScene.Ui("GameMenu", go.transform);
		ParkourScene.Button(hud.gameMenuRoot.transform, "ButtonResume", "Resume", hud.ExitMenu);
		ParkourScene.Button(hud.gameMenuRoot.transform, "ButtonRestart", "Restart", hud.RestartHard);
		ParkourScene.Button(hud.gameMenuRoot.transform, "ButtonSkip", "Skip level", hud.SkipLevel);
		ParkourScene.Button(hud.gameMenuRoot.transform, "ButtonMainMenu", "Main menu", hud.GotoMainMenu);
		return hud;
	}

	/// <summary>
	/// The win and lose groups of both modes (hidden; the running ones with their buttons), and the popup prefabs.
	/// </summary>
	private static GameResultCanvas BuildResult(Transform parent, InGameCanvasController hud)
	{
		GameObject go = ParkourScene.Ui("GameResultCanvas", parent);
		GameResultCanvas result = go.AddComponent<GameResultCanvas>();
		result.fadeExceptions = new CanvasRenderer[0];
		result.parkourWinGroup = ParkourScene.Ui("ParkourWinGroup", go.transform);
		ParkourScene.Text(result.parkourWinGroup.transform, "Title", "Level complete");
		result.parkourWinRewardText = ParkourScene.Text(result.parkourWinGroup.transform, "Reward", "");
		result.parkourNextLevelButton = ParkourScene.Button(result.parkourWinGroup.transform, "ButtonNext", "Next", hud.NextLevel).gameObject;
		ParkourScene.Button(result.parkourWinGroup.transform, "ButtonMainMenu", "Main menu", hud.GotoMainMenu);
		result.parkourLoseGroup = ParkourScene.Ui("ParkourLoseGroup", go.transform);
		ParkourScene.Text(result.parkourLoseGroup.transform, "Title", "Level failed");
		ParkourScene.Button(result.parkourLoseGroup.transform, "ButtonRestart", "Restart", hud.RestartHard);
		result.parkourSkipButton = ParkourScene.Button(result.parkourLoseGroup.transform, "ButtonSkip", "Skip level", hud.SkipLevel).gameObject;
		ParkourScene.Button(result.parkourLoseGroup.transform, "ButtonMainMenu", "Main menu", hud.GotoMainMenu);
		result.killerWinGroup = ParkourScene.Ui("KillerWinGroup", go.transform);
		result.killerWinRewardText = ParkourScene.Text(result.killerWinGroup.transform, "Reward", "");
		result.killerLoseGroup = ParkourScene.Ui("KillerLoseGroup", go.transform);
		foreach (GameObject group in new[] { result.parkourWinGroup, result.parkourLoseGroup, result.killerWinGroup, result.killerLoseGroup })
		{
			group.SetActive(false);
		}

		GameObject tooHard = ParkourScene.Prefab("TooHardPopup");
		result.tooHardPopup = tooHard.AddComponent<TooHardPopup>();
		ParkourScene.Text(tooHard.transform, "Title", "Too hard?");
		ParkourScene.PrefabButton(tooHard.transform, "ButtonWatchVideo", "Skip with a video", result.tooHardPopup, "ButtonWatchVideo");
		ParkourScene.PrefabButton(tooHard.transform, "ButtonExit", "No thanks", result.tooHardPopup, "ButtonExit");
		ParkourScene.EndPrefab(tooHard);

		GameObject nextMode = ParkourScene.Prefab("NextModePopup");
		nextMode.transform.localScale = Vector3.zero;
		result.nextModePopup = nextMode.AddComponent<NextModePopup>();
		ParkourScene.Text(nextMode.transform, "Title", "Every running level done!");
		GameObject buttons = ParkourScene.Ui("Buttons", nextMode.transform);
		ParkourScene.PrefabButton(buttons.transform, "ButtonYes", "Outfits", result.nextModePopup, "ButtonYes");
		ParkourScene.PrefabButton(buttons.transform, "ButtonNo", "Destroy mode", result.nextModePopup, "ButtonNo");
		MenuScene.SetField(result.nextModePopup, "running", new List<GameObject> { buttons });
		MenuScene.SetField(result.nextModePopup, "destroy", new List<GameObject> { buttons });
		ParkourScene.EndPrefab(nextMode);
		return result;
	}

	/// <summary>
	/// A button's inspector click call to a method of its popup: Unity points it at the popup's copy when the
	/// prefab is instantiated, so the copy wires it when it wakes.
	/// </summary>
	public class ClickCall : MonoBehaviour
	{
		public MonoBehaviour target;

		public string method;

		private void Awake()
		{
			base.GetComponent<Button>().onClick.AddListener(() => this.target.SendMessage(this.method));
		}
	}

	/// <summary>
	/// A prefab root under construction: inactive, so its components do not wake.
	/// </summary>
	private static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.SetActive(false);
		return go;
	}

	private static void EndPrefab(GameObject go)
	{
		Frames.MakePrefab(go);
		go.SetActive(true);
	}

	private static void PrefabButton(Transform parent, string name, string label, MonoBehaviour target, string method)
	{
		Button button = ParkourScene.Button(parent, name, label, null);
		ClickCall call = button.gameObject.AddComponent<ClickCall>();
		call.target = target;
		call.method = method;
	}

	private static GameObject Ui(string name, Transform parent)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent, false);
		return go;
	}

	private static Text Text(Transform parent, string name, string text)
	{
		Text label = ParkourScene.Ui(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	private static Button Button(Transform parent, string name, string label, UnityAction onClick)
	{
		GameObject go = ParkourScene.Ui(name, parent);
		Image image = go.AddComponent<Image>();
		image.sprite = MenuScene.Sprite(300, 120);
		Button button = go.AddComponent<Button>();
		button.image = image;
		if (onClick != null)
		{
			button.onClick.AddListener(onClick);
		}
		ParkourScene.Text(go.transform, "Label", label);
		return button;
	}
}
