using System;
using System.Runtime.InteropServices;
using DG.Tweening;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class MenuCanvas : MonoBehaviour
{
    /// <summary>
    /// Static reference to the menu canvas, reachable from other scripts without a scene lookup.
    /// </summary>
    public static MenuCanvas instance;
    public GameObject backgroundCanvas;
    public GameObject mainGroup;
    public GameObject levelGroup;
    public GameObject coinGroup;
    public GameObject buttonRemoveAds;
    public GameObject buttonGiftBox;
    public RectTransform player;
    public EffectWarning warningLevel;
    public SettingManager settingGroup;
    public MenuLevelButtonsGroup runningButtonsGroup;
    public MenuLevelButtonsGroup destroyButtonsGroup;
    public DailyRewardPopup dailyRewardPopup;
    public AchievementPopUp achievementPopUp;
    public GameObject removeAdsPopup;
    public GameObject giftBoxPopup;
    public ShopManager shopManager;
    public OutfitCanvasManager outfitCanvasManager;
    public StuntShopManager stuntShopManager;
    public GameObject fogRunning;
    public GameObject fogDestroy;
    /// <summary>
    /// Private but serialized, so it is assigned in the Inspector rather than from other scripts.
    /// </summary>
    [SerializeField]
    private Image buttonDestroy;
    [SerializeField]
    private Sprite destroyOn;
    /// <summary>
    /// Renderers listed here are meant to keep their alpha when the rest of the canvas fades.
    /// </summary>
    [Header("Exeption for alpha fade")]
    public CanvasRenderer[] fadeExceptions;
    public bool UnlockLevel;
    public bool isTestSute;

    /// <summary>
    /// Both optional parameters arrive as null when a caller leaves them out, so null targetRoot
    /// and null exceptions are valid inputs.
    /// </summary>
    public void FadeAlpha(bool inOrOut, [Optional] GameObject targetRoot, [Optional] CanvasRenderer[] exceptions)
    {
    }

    public void ScalePopup(bool inOrOut, GameObject popup)
    {
    }

    private void Awake()
    {
    }

    private void OnDisable()
    {
    }

    private void OnDestroy()
    {
    }

    private void OpenGame()
    {
    }

    private void Start()
    {
    }

    /// <summary>
    /// The (object, EventArgs) signature lets this be subscribed directly to an EventHandler event.
    /// </summary>
    public void HandleMediationTestSuiteDismissed(object sender, EventArgs args)
    {
    }

    public void ActivateSettingGroup(bool activate)
    {
    }

    public void ActivateDailyRewardPopup(bool activate)
    {
    }

    public void ActivateAchievementPopup(bool activate)
    {
    }

    public void ActivateRemoveAdsPopup(bool activate)
    {
    }

    public void ActivateGiftBoxPopup(bool activate)
    {
    }

    public void ActivateOutfitCanvasManager(bool activate)
    {
    }

    public void ActivatePoseCanvasManager(bool activate)
    {
    }

    public void ActivateShopManager(bool activate)
    {
    }

    public void ButtonMoreCoin()
    {
    }

    public void ActivateLevelsGroup(bool activate)
    {
    }

    public void ActivateModeRunning()
    {
    }

    public void ActivateModeDestroy()
    {
    }

    public void SwitchModeRunning()
    {
    }

    public void SwitchModeDestroy()
    {
    }

    public void SwitchModeCombine()
    {
    }

    public void HandleButtonClick(int id, int type)
    {
    }
}
