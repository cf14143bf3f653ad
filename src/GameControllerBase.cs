using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameControllerBase : MonoBehaviour
{
	private static GameControllerBase _instance;

	protected GameState gameState;

	protected GameResult gameResult;

	protected GameType gameType;

	private RunZoneTrigger _runZoneTrigger;

	public bool canUseWeapon;

	/// <summary>
	/// When set, a touch in the bottom-centre strip of the screen counts as over the UI
	/// (InputManager.PointerIsOverUIElement).
	/// </summary>
	public bool enableTapPointerCheck;

	public int levelID;

	public int levelType;

	public LevelData levelData;

	public int maxPlayerLifesCount;

	public int playerLifesCount;

	public int levelReward;

	public bool firstPass;

	private StickmanPlayer _stickmanPlayer;

	private bool callback;

	/// <summary>
	/// Static and get-only, so callers can read the current controller but cannot replace it.
	/// </summary>
	public static GameControllerBase instance { get { return GameControllerBase._instance; } }

	/// <summary>
	/// Virtual so derived controllers can return their own trigger and player.
	/// </summary>
	public virtual RunZoneTrigger runZoneTrigger { get { return this._runZoneTrigger; } }

	public virtual StickmanPlayer stickmanPlayer { get { return this._stickmanPlayer; } }

	/// <summary>
	/// The scene of a level: "Parkour_3" is the third running level, "Killer_3" the third destroy level.
	/// </summary>
	public static string LevelSceneName(GameType type, int id)
	{
		return ((type == GameType.killer_Destroy) ? "Killer_" : "Parkour_") + id;
	}

	protected virtual void Awake()
	{
		GameControllerBase._instance = this;
		this._stickmanPlayer = Object.FindObjectOfType<StickmanPlayer>();
		EventDispatcher<EnemyDeathEvent>.AddListener(EnemyDeathEvent.eventName, this.HearEnemyDeath);
	}

	protected virtual void OnDestroy()
	{
		EventDispatcher<EnemyDeathEvent>.RemoveListener(EnemyDeathEvent.eventName, this.HearEnemyDeath);
	}

	/// <summary>
	/// An enemy's death (StickmanEnemy.OnDeath) reaches the controller's OnEnemyDeath.
	/// </summary>
	private void HearEnemyDeath(EnemyDeathEvent enemyDeathEvent)
	{
		this.OnEnemyDeath(enemyDeathEvent.enemy);
	}

	protected virtual void Start()
	{
	}

	/// <summary>
	/// Saves the level as won (the next one of its mode unlocks); the highest won stays.
	/// </summary>
	protected void SaveLevelWon()
	{
		if (PlayerPrefs.GetInt(DataString.LEVEL_WON_ + this.levelType) < this.levelID)
		{
			PlayerPrefs.SetInt(DataString.LEVEL_WON_ + this.levelType, this.levelID);
		}
	}

	public virtual void OnStartGameplay()
	{
	}

	public virtual void OnPlayerDeath()
	{
	}

	public virtual void ReachFinish()
	{
	}

	public virtual void OnEnemyDeath(StickmanEnemy enemy)
	{
	}

	public virtual GameType GetGameType()
	{
		return this.gameType;
	}

	public virtual bool CurrentLevelIsLast()
	{
		return false;
	}

	public virtual void GotoMainMenu()
	{
	}

	public virtual void SkipLevel()
	{
	}

	public virtual void RestartLevelHard()
	{
	}

	public virtual void RestartLevel()
	{
	}
}
