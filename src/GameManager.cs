using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Gameplay durumlarının tutulduğu enum
/// </summary>
public enum GameState { before_start, starting_motion, gameplay, after_gameplay }

/// <summary>
/// Gameplay'de oynama stili tipi enum
/// </summary>
public enum GameType { none, parkour_Running, killer_Destroy }

/// <summary>
/// Gameplay Sonucu tipi enum
/// </summary>
public enum GameResult { none, win, lose }

/// <summary>
/// Gameplay state değiştiğinde metodlara ulaşabilmek için
/// </summary>
public enum GameEvent { on_initialization, on_start_motion, on_start_gameplay, on_end_gameplay, on_restart }

/// <summary>
/// The game's manager across scenes: the time scale and its listeners, the ad click flag, and the
/// moves between modes that the level popups ask for. Created on first use and kept over scene loads.
/// </summary>
public class GameManager : MonoBehaviour
{
	private static GameManager _instance;

	/// <summary>
	/// Called after every change of timeScale.
	/// </summary>
	public List<Action> onTimeScale = new List<Action>();

	/// <summary>
	/// Set when the player clicks an ad.
	/// </summary>
	public bool inClickAds;

	public static GameManager instance
	{
		get
		{
			if (GameManager._instance == null)
			{
				GameObject gameObject = new GameObject("GameManager");
				UnityEngine.Object.DontDestroyOnLoad(gameObject);
				GameManager._instance = gameObject.AddComponent<GameManager>();
			}
			return GameManager._instance;
		}
	}

	public static GameManager Instance
	{
		get
		{
			return GameManager.instance;
		}
	}

	/// <summary>
	/// The game's time scale (Time.timeScale); setting it calls the onTimeScale listeners.
	/// </summary>
	public float timeScale
	{
		get
		{
			return Time.timeScale;
		}
		set
		{
			Time.timeScale = value;
			foreach (Action action in this.onTimeScale.ToArray())
			{
				action();
			}
		}
	}

	/// <summary>
	/// Opens the outfit screen of the main menu, loading the menu first when a level is on.
	/// </summary>
	public void ShowOutfit()
	{
		if (MenuCanvas.instance == null)
		{
			SceneManager.LoadScene("MainMenu");
		}
		base.StartCoroutine(this.OpenOutfitWhenMenuIsUp());
	}

	private IEnumerator OpenOutfitWhenMenuIsUp()
	{
		yield return new WaitUntil(() => MenuCanvas.instance != null);
		yield return null;
		MenuCanvas.instance.ActivateOutfitCanvasManager(true);
	}

	/// <summary>
	/// Starts the other mode than the level being played (running after destroy, destroy after
	/// running) at its first level not yet won.
	/// </summary>
	public void PlayNextMode(GameData.Mode mode)
	{
		GameType gameType = (GameControllerBase.instance != null && GameControllerBase.instance.GetGameType() == GameType.parkour_Running) ? GameType.killer_Destroy : GameType.parkour_Running;
		// 30 destroy levels and 20 running levels.
		int lastLevel = (gameType == GameType.killer_Destroy) ? KillerGC.killerLevelsCount : ParkourGC.parkourLevelsCount;
		int levelID = Mathf.Min(PlayerPrefs.GetInt(DataString.LEVEL_WON_ + (int)gameType) + 1, lastLevel);
		if (gameType == GameType.killer_Destroy)
		{
			CommonData.currentLevelIndex = levelID - 1;
		}
		SceneManager.LoadScene(GameControllerBase.LevelSceneName(gameType, levelID));
	}
}
