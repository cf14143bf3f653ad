/*
 * Runs an enemy-elimination level: Awake counts and subscribes to the enemies, Start initializes
 * their controllers and begins gameplay, and OnEnemyDeath removes each dead enemy until an empty
 * list wins the level. The win pays money, saves progress and disables the player. Restart and
 * main-menu requests go through a confirmation dialog that deactivates this object and sets
 * CommonData.isNotifOpen, so only one such dialog shows at a time; its callback loads a scene,
 * while declining reactivates the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class KillerGC : GameControllerBase
{
	/// <summary>
	/// Matches CurrentLevelIsLast, which treats index 29, the thirtieth level counted from zero, as
	/// the last.
	/// </summary>
	public const int killerLevelsCount = 30;

	public List<StickmanEnemy> enemies;

	/// <summary>
	/// Taken in Awake before any death, so the HUD can show remaining against starting enemies.
	/// </summary>
	public int startEnemiesCount;

	/// <summary>
	/// Set once the level is won; later deaths and wins are ignored.
	/// </summary>
	public bool levelCompleted;

	private int indexads;

	protected override void Awake()
	{
		base.Awake();
		CommonData.SetCurrentMyGame(this);
		this.startEnemiesCount = this.enemies.Count;
		for (int i = 0; i < this.enemies.Count; i++)
		{
			// Each enemy's OnLose event reports a loss; the handler records it only once per
			// level.
			this.enemies[i].OnLose += this.OnLose;
		}
		this.levelCompleted = false;
		CommonData.levelLost = false;
		HandleFireBase.PushEvent("GAME_TYPE_BATTLE_GAME_STARTED");
		// Incremented on every scene load of this controller, restarts included.
		CommonData.hard_Locations++;
		this.indexads = (int)AdsManager.TYPEADS.HARD;
	}

	protected override void Start()
	{
		base.Start();
		// Enemy controllers are initialized in Start, after every Awake has run, then gameplay
		// starts.
		for (int i = 0; i < this.enemies.Count; i++)
		{
			this.enemies[i].GetStickmanController().Initialize(this.enemies[i].physicsAnimation);
		}
		this.InitializeGame();
	}

	/// <summary>
	/// The player takes the chosen weapon, which the level lets it use; the HUD is set up and the
	/// gameplay (the weapon group) starts at once.
	/// </summary>
	public void InitializeGame()
	{
		PoolingData.GetBehavioural<StickmanPlayer>().ChangeWeaponByModule(CommonData.currentPlayerWeaponModule);
		this.canUseWeapon = true;
		CanvasManager.instance.inGameCanvasController.Initialize();
		CanvasManager.instance.inGameCanvasController.SetEnemiesCount(this.enemies.Count, this.startEnemiesCount);
		GameEvents.TriggerEvent(GameEvent.on_start_gameplay);
	}

	public override void OnStartGameplay()
	{
		this.OnStartMotion();
	}

	public void OnStartMotion()
	{
	}

	public override void OnPlayerDeath()
	{
		// Dialogs are hidden first; RestartLevel then shows its own confirmation unless
		// isNotifOpen is already set, in which case nothing happens.
		SinglentonMonoBehaviour<DialogController>.instance.HideAllDialogs(null);
		this.RestartLevel();
	}

	public override void OnEnemyDeath(StickmanEnemy enemy)
	{
		if (this.levelCompleted)
		{
			return;
		}
		// Example with two starting enemies: the first death leaves one, so hard mode is set, the
		// tutorial hidden and target index 0 chosen; the second leaves none and wins the level.
		this.enemies.Remove(enemy);
		CanvasManager.instance.inGameCanvasController.SetEnemiesCount(this.enemies.Count, this.startEnemiesCount);
		if (this.enemies.Count == 0)
		{
			this.OnWin(true);
		}
		// Also true at zero, so the winning death sets hard mode too.
		if (this.enemies.Count <= 1)
		{
			SinglentonMonoBehaviour<DialogController>.instance.hardMode = true;
		}
		if (this.startEnemiesCount == 2 && this.enemies.Count == 1)
		{
			SinglentonMonoBehaviour<DialogController>.instance.HideLevelTutorial();
			SinglentonMonoBehaviour<DialogController>.instance.SetTargetByIndex(0);
		}
	}

	protected void MakeWin()
	{
		// The reward is the ammo-based bonus plus the fixed CommonData.winMoney.
		int winLevelBonusByCurrentAmmo = SinglentonMonoBehaviour<AmmoController>.instance.GetWinLevelBonusByCurrentAmmo();
		GameData.instance.AddMoney(winLevelBonusByCurrentAmmo + CommonData.winMoney);
	}

	public override void SkipLevel()
	{
		if (this.levelCompleted)
		{
			return;
		}
		// Backwards: each death removes its enemy from the list.
		for (int i = this.enemies.Count - 1; i >= 0; i--)
		{
			this.enemies[i].CallDeath();
		}
		// OnWin is guarded by levelCompleted, so calling it after the deaths has no effect if the
		// last death already won.
		this.OnWin(true);
		// After four seconds RestartLevel asks for confirmation to replay.
		base.Invoke("RestartLevel", 4f);
	}

	/// <summary>
	/// Hiding on enable and disable means showing or dismissing a confirmation dialog, which
	/// toggles this object, also clears the level tutorial.
	/// </summary>
	private void OnEnable()
	{
		SinglentonMonoBehaviour<DialogController>.instance.HideLevelTutorial();
	}

	private void OnDisable()
	{
		SinglentonMonoBehaviour<DialogController>.instance.HideLevelTutorial();
	}

	public override bool CurrentLevelIsLast()
	{
		return CommonData.currentLevelIndex >= 29;
	}

	public override void GotoMainMenu()
	{
		// The flag blocks a second dialog while one is open; it is cleared by the decline delegate
		// or by the confirm callback.
		if (!CommonData.isNotifOpen)
		{
			CommonData.isNotifOpen = true;
			base.gameObject.SetActive(false);
			DynamicDialog dynamicDialog = new DynamicDialog();
			dynamicDialog.action = new DynamicDialog.Action(this.CallBackGoToMainMenu);
			dynamicDialog.title = "на главное меню";
			dynamicDialog.text = "Вы точно хотите прекратить битву?";
			dynamicDialog.buttons = new List<string>
			{
				"да",
				"нет"
			};
			// Only the second button has a delegate: it clears the flag and reactivates this
			// object.
			dynamicDialog.buttonActions = new List<UnityAction>
			{
				null,
				delegate()
				{
					CommonData.isNotifOpen = false;
					base.gameObject.SetActive(true);
				}
			};
			dynamicDialog.hideAllDialogs = false;
			SinglentonMonoBehaviour<DialogController>.instance.ShowDialog(dynamicDialog);
		}
	}

	private void CallBackGoToMainMenu()
	{
		CommonData.isNotifOpen = false;
		CommonData.gameIsLoading = true;
		CommonData.currentEntryPoint = null;
		SceneLoader.Instance.LoadScene("MainMenu");
	}

	public override void RestartLevelHard()
	{
		if (!CommonData.isNotifOpen)
		{
			CommonData.isNotifOpen = true;
			base.gameObject.SetActive(false);
			DynamicDialog dynamicDialog = new DynamicDialog();
			dynamicDialog.action = new DynamicDialog.Action(this.CallbackRestartLevelHard);
			dynamicDialog.title = "начать сначала";
			dynamicDialog.text = "Вы точно хотите всё начать сначала?";
			dynamicDialog.buttons = new List<string>
			{
				"да",
				"нет"
			};
			dynamicDialog.buttonActions = new List<UnityAction>
			{
				null,
				delegate()
				{
					CommonData.isNotifOpen = false;
					base.gameObject.SetActive(true);
				}
			};
			dynamicDialog.hideAllDialogs = false;
			SinglentonMonoBehaviour<DialogController>.instance.ShowDialog(dynamicDialog);
		}
	}

	/// <summary>
	/// Loads the main menu, exactly like CallBackGoToMainMenu.
	/// </summary>
	private void CallbackRestartLevelHard()
	{
		CommonData.isNotifOpen = false;
		CommonData.gameIsLoading = true;
		CommonData.currentEntryPoint = null;
		SceneLoader.Instance.LoadScene("MainMenu");
	}

	public override void RestartLevel()
	{
		if (!CommonData.isNotifOpen)
		{
			CommonData.isNotifOpen = true;
			base.gameObject.SetActive(false);
			DynamicDialog dynamicDialog = new DynamicDialog();
			dynamicDialog.action = new DynamicDialog.Action(this.ActionRestartLevel);
			dynamicDialog.title = "новый бой";
			dynamicDialog.text = "Вы точно хотите начать битву сначала?";
			dynamicDialog.buttons = new List<string>
			{
				"да",
				"нет"
			};
			dynamicDialog.buttonActions = new List<UnityAction>
			{
				null,
				delegate()
				{
					CommonData.isNotifOpen = false;
					base.gameObject.SetActive(true);
				}
			};
			dynamicDialog.hideAllDialogs = false;
			SinglentonMonoBehaviour<DialogController>.instance.ShowDialog(dynamicDialog);
		}
	}

	private void ActionRestartLevel()
	{
		CommonData.isNotifOpen = false;
		CommonData.gameIsLoading = true;
		CommonData.currentEntryPoint = null;
		// Reloads the current scene, so Awake runs again and the level starts over.
		SceneLoader.Instance.ReloadCurrentScene();
	}

	/// <summary>
	/// The enemies report the player's death, which itself runs OnPlayerDeath (the restart): the
	/// loss is recorded once.
	/// </summary>
	protected void OnLose()
	{
		if (CommonData.levelLost)
		{
			return;
		}
		CommonData.levelLost = true;
		HandleFireBase.PushEvent("level_fail");
	}

	protected void OnWin(bool showAdvert = true)
	{
		if (this.levelCompleted)
		{
			return;
		}
		this.levelCompleted = true;
		// levelRightAway holds the ammo controller's completion check, and hintWasShowing is set
		// to its opposite.
		CommonData.levelRightAway = SinglentonMonoBehaviour<AmmoController>.instance.CheckThatAmmoCompleted();
		if (CommonData.levelRightAway)
		{
			CommonData.hintWasShowing = false;
		}
		else
		{
			CommonData.hintWasShowing = true;
		}
		// Spends one level ammo if any remain, never going below zero.
		if (CommonData.levelAmmoCount > 0)
		{
			CommonData.levelAmmoCount--;
		}
		this.MakeWin();
		base.SaveLevelWon();
		Singleton.ResetInstance<BlackPanel>();
		PoolingData.GetBehavioural<StickmanPlayer>().DisableHero();
		if (SinglentonMonoBehaviour<DialogController>.instance.IsOpen<TutorialForShotDialog>())
		{
			SinglentonMonoBehaviour<DialogController>.instance.HideDialog<TutorialForShotDialog>();
		}
		Debug.Log("KK KillerGC OnWin 0");
		SinglentonMonoBehaviour<StickmanShopController>.instance.UpdateAmmoValue();
	}

	public override GameType GetGameType()
	{
		return GameType.killer_Destroy;
	}
}
