using UnityEngine;
using UnityEngine.SceneManagement;

public class ParkourGC : GameControllerBase
{
	/// <summary>
	/// A restart after a death keeps the lives left; any other start of the level has them all.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		this.gameType = GameType.parkour_Running;
		this.playerLifesCount = (ParkourGC.restartLifesCount > 0) ? ParkourGC.restartLifesCount : this.maxPlayerLifesCount;
		ParkourGC.restartLifesCount = 0;
		GameEvents.OnStartMotion += this.OnStartMotion;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		GameEvents.OnStartMotion -= this.OnStartMotion;
	}

	protected override void Start()
	{
		base.Start();
		this.InitializeGame();
	}

	/// <summary>
	/// Sets the level up from levelID: its rewards from the GamePlayConfig (the first reward until the
	/// level is won, the subsequent one after) and its gun; shows the before-start HUD and triggers
	/// on_initialization.
	/// </summary>
	public void InitializeGame()
	{
		GamePlayConfig gamePlayConfig = GameConfig.instance.gamePlayConfig;
		int index = this.levelID - 1;
		this.levelData = new LevelData
		{
			id = this.levelID,
			firstReward = gamePlayConfig.runningFirstReward[index],
			susequentReward = gamePlayConfig.runningSusequentReward[index]
		};
		this.firstPass = PlayerPrefs.GetInt(DataString.LEVEL_WON_ + this.levelType) < this.levelID;
		this.levelReward = this.firstPass ? this.levelData.firstReward : this.levelData.susequentReward;
		this.canUseWeapon = gamePlayConfig.useGun[index] == LevelGunState.useGun;
		this.gameState = GameState.before_start;
		this.gameResult = GameResult.none;
		CanvasManager.instance.inGameCanvasController.Initialize();
		GameEvents.TriggerEvent(GameEvent.on_initialization);
		HandleFireBase.PushEventRuningPlay(this.levelID);
	}

	/// <summary>
	/// The player's run or jump has started (on_start_motion, which also starts the player's motion
	/// and the HUD's after-start group): the gameplay starts with it.
	/// </summary>
	public void OnStartMotion()
	{
		if (this.gameState != GameState.before_start)
		{
			return;
		}
		this.gameState = GameState.gameplay;
		GameEvents.TriggerEvent(GameEvent.on_start_gameplay);
	}

	/// <summary>
	/// A death takes a life: while lives remain the level restarts after restartDelay seconds (the
	/// fall is seen), else it is lost.
	/// </summary>
	public override void OnPlayerDeath()
	{
		if (this.gameResult != GameResult.none)
		{
			return;
		}
		this.gameState = GameState.after_gameplay;
		this.playerLifesCount--;
		CanvasManager.instance.inGameCanvasController.SetLifesCount(this.playerLifesCount, this.maxPlayerLifesCount);
		if (this.playerLifesCount > 0)
		{
			base.Invoke("RestartLevel", ParkourGC.restartDelay);
			return;
		}
		this.OnLose();
	}

	/// <summary>
	/// The finish counts only while the run is on.
	/// </summary>
	public override void ReachFinish()
	{
		if (this.gameState != GameState.gameplay)
		{
			return;
		}
		this.OnWin(true);
	}

	public override void OnEnemyDeath(StickmanEnemy enemy)
	{
	}

	public override GameType GetGameType()
	{
		return GameType.parkour_Running;
	}

	public override bool CurrentLevelIsLast()
	{
		return this.levelID >= ParkourGC.parkourLevelsCount;
	}

	public override void GotoMainMenu()
	{
		this.CallBackGoToMainMenu();
	}

	private void CallBackGoToMainMenu()
	{
		SceneManager.LoadScene("MainMenu");
	}

	/// <summary>
	/// After a rewarded video watched to its end the level counts as won, with no advert after it.
	/// </summary>
	public override void SkipLevel()
	{
		AdsManager.Instance.showVideoReward(delegate(AdsManager.TYPEADS typeads)
		{
			if (typeads == AdsManager.TYPEADS.WATCH_SUCC)
			{
				this.OnWin(false);
			}
		});
	}

	/// <summary>
	/// Starts the level again from its scene with all lives.
	/// </summary>
	public override void RestartLevelHard()
	{
		this.CallbackRestartLevelHard();
	}

	private void CallbackRestartLevelHard()
	{
		HandleFireBase.PushEventRunningReset(this.levelID);
		GameEvents.TriggerEvent(GameEvent.on_restart);
		SceneManager.LoadScene(GameControllerBase.LevelSceneName(this.gameType, this.levelID));
	}

	/// <summary>
	/// Starts the level again from its scene with the lives left (all of them once none is left).
	/// </summary>
	public override void RestartLevel()
	{
		this.ActionRestartLevel();
	}

	private void ActionRestartLevel()
	{
		ParkourGC.restartLifesCount = this.playerLifesCount;
		this.CallbackRestartLevelHard();
	}

	/// <summary>
	/// Shows the lose group; the level's tooHardLosesCount-th loss since it was last won also shows
	/// the too-hard popup, whose rewarded video skips the level (its exit only closes it).
	/// </summary>
	protected void OnLose()
	{
		this.gameState = GameState.after_gameplay;
		this.gameResult = GameResult.lose;
		GameEvents.TriggerEvent(GameEvent.on_end_gameplay);
		HandleFireBase.PushEventRunningFailed(this.levelID);
		GameResultCanvas gameResultCanvas = CanvasManager.instance.gameResultCanvas;
		gameResultCanvas.ShowGameResult(GameResult.lose, GameType.parkour_Running);
		if (ParkourGC.levelHardConfig == null || ParkourGC.levelHardConfig.levelId != this.levelID)
		{
			ParkourGC.levelHardConfig = new LevelHardConfig
			{
				modeId = this.levelType,
				levelId = this.levelID
			};
		}
		ParkourGC.levelHardConfig.currentReset++;
		if (ParkourGC.levelHardConfig.currentReset % ParkourGC.tooHardLosesCount == 0)
		{
			Object.Instantiate<TooHardPopup>(gameResultCanvas.tooHardPopup, gameResultCanvas.transform).SetCallback(null, delegate()
			{
				this.OnWin(false);
			});
		}
	}

	/// <summary>
	/// Calling OnWin() with no argument passes true for showAdvert.
	/// Pays the level's reward into GameData, saves the level as won (the next one unlocks) and shows
	/// the win group; an interstitial follows when showAdvert.
	/// </summary>
	protected void OnWin(bool showAdvert = true)
	{
		if (this.gameResult == GameResult.win)
		{
			return;
		}
		this.gameState = GameState.after_gameplay;
		this.gameResult = GameResult.win;
		GameData.instance.AddMoney(this.levelReward);
		base.SaveLevelWon();
		ParkourGC.levelHardConfig = null;
		GameEvents.TriggerEvent(GameEvent.on_end_gameplay);
		HandleFireBase.PushEventRuningWin(this.levelID);
		CanvasManager.instance.inGameCanvasController.UpdateMoneyText();
		CanvasManager.instance.gameResultCanvas.ShowGameResult(GameResult.win, GameType.parkour_Running);
		if (showAdvert)
		{
			AdsManager.Instance.showIntertital();
		}
	}

	public ParkourGC()
	{
	}

	/// <summary>
	/// The parkour mode counts 20 levels. Because this is a const, the value is compiled into every
	/// caller that reads it.
	/// </summary>
	public const int parkourLevelsCount = 20;

	/// <summary>
	/// The losses of a level (since it was last won) that show the too-hard popup.
	/// </summary>
	public const int tooHardLosesCount = 3;

	/// <summary>
	/// Seconds from a death with lives left to the restart.
	/// </summary>
	public const float restartDelay = 2f;

	/// <summary>
	/// The losses of the level last lost (kept over its restarts).
	/// </summary>
	public static LevelHardConfig levelHardConfig;

	/// <summary>
	/// The lives left that a restart after a death hands to the reloaded level (0: all of them).
	/// </summary>
	private static int restartLifesCount;

	private int indexads;
}
