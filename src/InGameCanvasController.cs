using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds every HUD element. The public fields are set in the Inspector, so renaming one loses its
/// scene assignment.
/// </summary>
public class InGameCanvasController : MonoBehaviour
{
	public RunStartInputType runStartInputType;

	public StuntShopManager stuntsManager;

	public InGameStuntButton[] inGameStuntButtons;

	public GameObject afterStartGroup;

	public GameObject fogGroup;

	public GameObject beforeStartGroup;

	public GameObject jumpDirectionChooseGroup;

	public GameObject playerWeaponGroup;

	public CustomButton weaponRotateLeftButton;

	public CustomButton weaponRotateRightButton;

	public RunStartButton runStartButton;

	public JumpStartButton jumpStartButton;

	public GameObject ungrabButton;

	public RectTransform stripTop;

	public RectTransform stripBottom;

	public GameObject gameMenuRoot;

	public GameInfoBar gameInfoBar;

	public GameObject infoBarGroup;

	public UIHealthbar playerHealthbar;

	public Text enemiesCountText;

	/// <summary>
	/// Lives are shown in two texts, one per game mode. Each sits in its own info bar layout group
	/// below.
	/// </summary>
	public Text lifesCountKillerText;

	public Text lifesCountParkourText;

	public Image restartImage;

	/// <summary>
	/// restartSprite and nextSprite are the two choices for the one restartImage.
	/// </summary>
	public Sprite restartSprite;

	public Sprite nextSprite;

	public GameObject killerInfoBarLayoutGroup;

	public GameObject parkourInfoBarLayoutGroup;

	private RectTransform infoLayoutTarget;

	public Text moneyText;

	public InGameRotationButton leftRotationButton;

	public InGameRotationButton rightRotationButton;

	public CustomButton leftJumpDirectionButton;

	public CustomButton rightJumpDirectionButton;

	public Image playerWeaponUseImage;

	private float lastPlayerWeaponUseTime;

	public GameObject playerWeaponActivationGroup;

	public Text weaponLockedNotification;

	private Coroutine weaponLockedCoroutine;

	public Text notificationBarText;

	public GameObject notificationBarRoot;

	public RandomCoins randomCoinsRect;

	/// <summary>
	/// Renderers to leave out of a fade, matching the exceptions parameter of FadeAlpha.
	/// </summary>
	public CanvasRenderer[] fadeExceptions;

	private float gamePlayStartTime;

	private bool initialized;

	/// <summary>
	/// Keeping the handle lets a running notification coroutine be stopped with StopCoroutine
	/// before another one starts.
	/// </summary>
	private Coroutine notificationBarShowCoroutine;

	public EffectParticle effectParticle;

	/// <summary>
	/// targetRoot and exceptions both default to null, so a caller can pass only the direction.
	/// </summary>
	public void FadeAlpha(bool inOrOut, GameObject targetRoot = null, CanvasRenderer[] exceptions = null)
	{
	}

	/// <summary>
	/// Scales the popup in from nothing, or out and then hides it (in unscaled time).
	/// </summary>
	private void ScalePopup(bool inOrOut, GameObject popup)
	{
		if (inOrOut)
		{
			popup.SetActive(true);
			popup.transform.localScale = Vector3.zero;
			popup.transform.DOScale(1f, 0.2f).SetUpdate(true);
		}
		else
		{
			popup.transform.DOScale(0f, 0.2f).SetUpdate(true).OnComplete(delegate
			{
				popup.SetActive(false);
			});
		}
	}

	/// <summary>
	/// Keeps the health bar on the player's share of its full health, the ungrab button shown while it holds on,
	/// and the weapon use image on the weapon's readiness since its last use; a held weapon rotate button
	/// (InGameRotationButton) turns the weapon its way.
	/// </summary>
	private void Update()
	{
		if (this.initialized)
		{
			StickmanPlayer player = GameControllerBase.instance.stickmanPlayer;
			this.SetHealthBarValue(player.health / (player.maxHealth * (1f + player.abilityHealthPercent * 0.01f)));
			this.ShowUngrabButton(player.physicsAnimationController.physicsController.isGrabbing);
			PlayerWeapon weapon = player.playerWeaponSystem.currentWeapon;
			this.playerWeaponUseImage.fillAmount = (Time.time - this.lastPlayerWeaponUseTime) * weapon.fireRate;
			foreach (CustomButton button in new[] { this.weaponRotateLeftButton, this.weaponRotateRightButton })
			{
				InGameRotationButton rotationButton = (InGameRotationButton)button;
				if (rotationButton.isPressed)
				{
					weapon.Rotate(rotationButton.direction);
				}
			}
		}
	}

	public void UpdateMoneyText()
	{
		this.moneyText.text = GameData.instance.GetFormatedMoneyText();
	}

	/// <summary>
	/// Called by the level's controller when the level is set up: the before-start group with the
	/// start button of runStartInputType, the level, lives and money, the info bar of the game type;
	/// from then on it follows the game events.
	/// </summary>
	public void Initialize()
	{
		GameControllerBase game = GameControllerBase.instance;
		bool killer = game.GetGameType() == GameType.killer_Destroy;
		this.beforeStartGroup.SetActive(true);
		this.afterStartGroup.SetActive(false);
		this.gameMenuRoot.SetActive(false);
		this.notificationBarRoot.SetActive(false);
		this.ShowUngrabButton(false);
		this.ShowPlayerWeaponGroup(false);
		this.ShowPlayerWeaponActivation(false);
		this.runStartButton.gameObject.SetActive(this.runStartInputType == RunStartInputType.run);
		this.jumpStartButton.gameObject.SetActive(this.runStartInputType == RunStartInputType.jump);
		this.jumpStartButton.Initialize();
		this.killerInfoBarLayoutGroup.SetActive(killer);
		this.parkourInfoBarLayoutGroup.SetActive(!killer);
		this.ShowEnemiesCount(killer);
		this.gameInfoBar.SetLevelInfo("Level " + game.levelID);
		this.SetLifesCount(game.playerLifesCount, game.maxPlayerLifesCount);
		this.UpdateMoneyText();
		this.UpdateStuntsValues();
		GameEvents.OnStartMotion += this.OnStartMotion;
		GameEvents.OnStartGamePlay += this.OnStartGameplay;
		this.initialized = true;
	}

	/// <summary>
	/// The game events are static: a HUD that is gone no longer listens.
	/// </summary>
	private void OnDestroy()
	{
		GameEvents.OnStartMotion -= this.OnStartMotion;
		GameEvents.OnStartGamePlay -= this.OnStartGameplay;
	}

	private void AnimLife()
	{
		this.gameInfoBar.PlayLifesReductionAnimation();
	}

	public void ShowPlayerWeaponActivation(bool show)
	{
		this.playerWeaponActivationGroup.SetActive(show);
	}

	public void ShowEnemiesCount(bool show)
	{
		this.enemiesCountText.gameObject.SetActive(show);
	}

	public void SetEnemiesCount(int enemies, int totalEnemies)
	{
		this.enemiesCountText.text = enemies + "/" + totalEnemies;
	}

	/// <summary>
	/// The jump button while running: the player jumps.
	/// </summary>
	public void SendJumpInput()
	{
		GameControllerBase.instance.stickmanPlayer.GetJumpInput();
	}

	public void ResetWeaponRotationButtonStates()
	{
		this.weaponRotateLeftButton.OnPointerUp(null);
		this.weaponRotateRightButton.OnPointerUp(null);
	}

	/// <summary>
	/// The weapon button opens the aiming (the activation group); where the level can't use a weapon
	/// it shows the locked notification instead.
	/// </summary>
	public void PlayerWeaponMenuClick()
	{
		if (!GameControllerBase.instance.canUseWeapon)
		{
			if (this.weaponLockedCoroutine == null)
			{
				this.weaponLockedCoroutine = base.StartCoroutine(this.runWeaponLockedNotification());
			}
			return;
		}
		this.ShowPlayerWeaponActivation(true);
	}

	public void CustomItemsMenuClick()
	{
	}

	/// <summary>
	/// Shows text in the notification bar for timeDelay seconds; a new notification replaces the
	/// one on show.
	/// </summary>
	public void ShowNotificationBar(string text, float timeDelay)
	{
		if (this.notificationBarShowCoroutine != null)
		{
			base.StopCoroutine(this.notificationBarShowCoroutine);
		}
		this.notificationBarShowCoroutine = base.StartCoroutine(this.notificationBarShow(true, text, timeDelay));
	}

	private IEnumerator notificationBarShow(bool show, string text, float timeDelay)
	{
		this.notificationBarText.text = text;
		this.notificationBarRoot.SetActive(show);
		yield return new WaitForSeconds(timeDelay);
		this.notificationBarRoot.SetActive(!show);
		this.notificationBarShowCoroutine = null;
	}

	/// <summary>
	/// The stunt buttons hold the stunts placed in the pose shop (saved left and right), with their
	/// icons.
	/// </summary>
	public void UpdateStuntsValues()
	{
		string[] stunts = { PlayerPrefs.GetString(DataString.POSE_LEFT, ""), PlayerPrefs.GetString(DataString.POSE_RIGHT, "") };
		for (int i = 0; i < this.inGameStuntButtons.Length; i++)
		{
			this.inGameStuntButtons[i].SetStunt(stunts[i]);
			this.inGameStuntButtons[i].SetStuntIcon(this.stuntsManager.GetSpriteIcon(stunts[i]));
		}
	}

	/// <summary>
	/// The player lets go of what it holds.
	/// </summary>
	public void HandleUngrabButtonClick()
	{
		GameControllerBase.instance.stickmanPlayer.physicsAnimationController.physicsController.Ungrab(false);
		this.ShowUngrabButton(false);
	}

	public void GotoMainMenu()
	{
		GameControllerBase.instance.GotoMainMenu();
	}

	public void ExitMenu()
	{
		this.ScalePopup(false, this.gameMenuRoot);
	}

	public void ActivateInGameMenu()
	{
		this.ScalePopup(true, this.gameMenuRoot);
	}

	public void SkipLevel()
	{
		GameControllerBase.instance.SkipLevel();
	}

	public void ShowUngrabButton(bool show)
	{
		this.ungrabButton.SetActive(show);
	}

	private void OnStartGameplay()
	{
		this.gamePlayStartTime = Time.time;
		this.ShowPlayerWeaponGroup(true);
	}

	/// <summary>
	/// The run has started: the start buttons give way to the after-start group.
	/// </summary>
	private void OnStartMotion()
	{
		this.beforeStartGroup.SetActive(false);
		this.afterStartGroup.SetActive(true);
	}

	/// <summary>
	/// Shows the lives left of total in the info bar of each mode; a change after the level is set up
	/// plays the life reduction animation.
	/// </summary>
	public void SetLifesCount(int current, int total)
	{
		this.lifesCountKillerText.text = current + "/" + total;
		this.lifesCountParkourText.text = current + "/" + total;
		if (this.initialized)
		{
			this.AnimLife();
		}
	}

	public void SetHealthBarValue(float value)
	{
		this.playerHealthbar.SetValue(value);
	}

	/// <summary>
	/// Loads the next level of the mode; after the last one, the popup that offers the next mode.
	/// </summary>
	public void NextLevel()
	{
		GameControllerBase game = GameControllerBase.instance;
		if (game.CurrentLevelIsLast())
		{
			GameResultCanvas gameResultCanvas = CanvasManager.instance.gameResultCanvas;
			UnityEngine.Object.Instantiate<NextModePopup>(gameResultCanvas.nextModePopup, gameResultCanvas.transform);
			return;
		}
		SceneManager.LoadScene(GameControllerBase.LevelSceneName(game.GetGameType(), game.levelID + 1));
	}

	public void RestartHard()
	{
		GameControllerBase.instance.RestartLevelHard();
	}

	public void Restart()
	{
		GameControllerBase.instance.RestartLevel();
	}

	public void LevelReset()
	{
	}

	public void ShowPlayerWeaponGroup(bool show)
	{
		this.playerWeaponGroup.SetActive(show);
	}

	public void GetRandomCoinsReward()
	{
	}

	public void FadeCoinsRandomAlpha(bool show)
	{
	}

	/// <summary>
	/// Closes the aiming, its rotate buttons released.
	/// </summary>
	public void DeactivatePlayerWeapon()
	{
		this.ShowPlayerWeaponActivation(false);
		this.ResetWeaponRotationButtonStates();
	}

	/// <summary>
	/// The fire button: the weapon shoots as soon as it can (its fire rate and ammo allow).
	/// </summary>
	public void ActivatePlayerWeapon()
	{
		this.lastPlayerWeaponUseTime = Time.time;
		GameControllerBase.instance.stickmanPlayer.playerWeaponSystem.currentWeapon.PullTrigger();
	}

	private IEnumerator runWeaponLockedNotification()
	{
		this.weaponLockedNotification.gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		this.weaponLockedNotification.gameObject.SetActive(false);
		this.weaponLockedCoroutine = null;
	}
}
