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
	public static GameControllerBase instance { get; }

	/// <summary>
	/// Virtual so derived controllers can return their own trigger and player.
	/// </summary>
	public virtual RunZoneTrigger runZoneTrigger { get; }

	public virtual StickmanPlayer stickmanPlayer { get; }
}
