using System.Collections;
using UnityEngine;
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

	private void ScalePopup(bool inOrOut, GameObject popup)
	{
	}

	private void Update()
	{
	}

	public void UpdateMoneyText()
	{
	}

	public void Initialize()
	{
	}

	private void AnimLife()
	{
	}

	public void ShowPlayerWeaponActivation(bool show)
	{
	}

	public void ShowEnemiesCount(bool show)
	{
	}

	public void SetEnemiesCount(int enemies, int totalEnemies)
	{
	}

	public void SendJumpInput()
	{
	}

	public void ResetWeaponRotationButtonStates()
	{
	}

	public void PlayerWeaponMenuClick()
	{
	}

	public void CustomItemsMenuClick()
	{
	}

	public void ShowNotificationBar(string text, float timeDelay)
	{
	}

	private IEnumerator notificationBarShow(bool show, string text, float timeDelay)
	{
		return null;
	}

	public void UpdateStuntsValues()
	{
	}

	public void HandleUngrabButtonClick()
	{
	}

	public void GotoMainMenu()
	{
	}

	public void ExitMenu()
	{
	}

	public void ActivateInGameMenu()
	{
	}

	public void SkipLevel()
	{
	}

	public void ShowUngrabButton(bool show)
	{
	}

	private void OnStartGameplay()
	{
	}

	private void OnStartMotion()
	{
	}

	public void SetLifesCount(int current, int total)
	{
	}

	public void SetHealthBarValue(float value)
	{
	}

	public void NextLevel()
	{
	}

	public void RestartHard()
	{
	}

	public void Restart()
	{
	}

	public void LevelReset()
	{
	}

	public void ShowPlayerWeaponGroup(bool show)
	{
	}

	public void GetRandomCoinsReward()
	{
	}

	public void FadeCoinsRandomAlpha(bool show)
	{
	}

	public void DeactivatePlayerWeapon()
	{
	}

	public void ActivatePlayerWeapon()
	{
	}

	private IEnumerator runWeaponLockedNotification()
	{
		return null;
	}
}
