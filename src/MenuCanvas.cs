/*
 * Drives the main menu canvas: it switches between the main and level-select groups, opens popups
 * and shops with scale or fade effects, and loads a level's scene when a level button is chosen.
 * Every popup or shop open and close passes through SetOpenScreen, which remembers a single close
 * action and registers this canvas with KeyEventHandler, so a back press reaches CloseEvent and
 * closes whatever opened last. Shops hide and restore the main group with FadeAlpha, which sets
 * alpha on the CanvasRenderers under the target while skipping fadeExceptions.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using DG.Tweening;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuCanvas : MonoBehaviour, ICloseEventHandler
{
    /// <summary>
    /// Assigned in Awake, so it is usable by other objects from their Start onward; with more than
    /// one canvas, the last to wake wins.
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
    [SerializeField]
    private Image buttonDestroy;
    [SerializeField]
    private Sprite destroyOn;
    [Header("Exeption for alpha fade")]
    public CanvasRenderer[] fadeExceptions;
    public bool UnlockLevel;
    public bool isTestSute;
    /// <summary>
    /// Closes the open popup or shop when back is pressed (null when none is open).
    /// </summary>
    private Action closeOpenScreen;

    /// <summary>
    /// Alpha is set instantly to 1 or 0, with no tween, on every CanvasRenderer under each root
    /// given by HandleFadeObjects(targetRoot); a null exceptions array lets every renderer change.
    /// </summary>
    public void FadeAlpha(bool inOrOut, [Optional] GameObject targetRoot, [Optional] CanvasRenderer[] exceptions)
    {
        foreach (GameObject handledRoot in gameObject.HandleFadeObjects(targetRoot))
        {
            CanvasRenderer[] canvasRenderers = handledRoot.GetComponentsInChildren<CanvasRenderer>().Where((CanvasRenderer cr) => exceptions == null || !exceptions.Contains(cr)).ToArray();
            foreach (CanvasRenderer canvasRenderer in canvasRenderers)
            {
                canvasRenderer.SetAlpha(inOrOut ? 1 : 0);
            }
        }
    }

    /// <summary>
    /// Shows the popup growing from nothing, or shrinks it and then hides it (0.2 s, unscaled time).
    /// </summary>
    public void ScalePopup(bool inOrOut, GameObject popup)
    {
        // Only one close action is held, so opening a second popup replaces the first one's close
        // action; closing clears it and releases the back key.
        SetOpenScreen(inOrOut, () => ScalePopup(false, popup));
        if (inOrOut)
        {
            popup.SetActive(true);
            // Starting from zero scale makes the popup grow in rather than pop to full size.
            popup.transform.localScale = Vector3.zero;
            // The unscaled update keeps the tween running even when Time.timeScale is 0.
            popup.transform.DOScale(1f, 0.2f).SetUpdate(true);
        }
        else
        {
            // The popup is deactivated only after the shrink finishes, so the animation stays
            // visible.
            popup.transform.DOScale(0f, 0.2f).SetUpdate(true).OnComplete(() => popup.SetActive(false));
        }
    }

    private void Awake()
    {
        instance = this;
    }

    private void OnDisable()
    {
    }

    private void OnDestroy()
    {
    }

    private void OpenGame()
    {
        levelGroup.SetActive(false);
        mainGroup.SetActive(true);
        // Fading the main group in on open sets its renderers' alpha to 1, in case a shop left
        // them at 0.
        FadeAlpha(true, mainGroup, fadeExceptions);
    }

    private void Start()
    {
        OpenGame();
    }

    public void HandleMediationTestSuiteDismissed(object sender, EventArgs args)
    {
    }

    public void ActivateSettingGroup(bool activate)
    {
        ScalePopup(activate, settingGroup.gameObject);
    }

    public void ActivateDailyRewardPopup(bool activate)
    {
        ScalePopup(activate, dailyRewardPopup.gameObject);
    }

    public void ActivateAchievementPopup(bool activate)
    {
        ScalePopup(activate, achievementPopUp.gameObject);
    }

    public void ActivateRemoveAdsPopup(bool activate)
    {
        ScalePopup(activate, removeAdsPopup);
    }

    public void ActivateGiftBoxPopup(bool activate)
    {
        ScalePopup(activate, giftBoxPopup);
    }

    /// <summary>
    /// Opening a shop sets the main group's alpha to 0 and closing sets it back to 1, so the two
    /// never show at once.
    /// </summary>
    public void ActivateOutfitCanvasManager(bool activate)
    {
        FadeAlpha(!activate, mainGroup, fadeExceptions);
        outfitCanvasManager.Activate(activate);
        SetOpenScreen(activate, () => ActivateOutfitCanvasManager(false));
    }

    public void ActivatePoseCanvasManager(bool activate)
    {
        FadeAlpha(!activate, mainGroup, fadeExceptions);
        stuntShopManager.Activate(activate);
        SetOpenScreen(activate, () => ActivatePoseCanvasManager(false));
    }

    public void ActivateShopManager(bool activate)
    {
        FadeAlpha(!activate, mainGroup, fadeExceptions);
        shopManager.Activate(activate, ShopManager.State.none);
        SetOpenScreen(activate, () => ActivateShopManager(false));
    }

    /// <summary>
    /// While a popup or shop is open the menu takes the back key, so back closes it; once it is closed, back quits
    /// again.
    /// </summary>
    private void SetOpenScreen(bool open, Action close)
    {
        closeOpenScreen = open ? close : null;
        // Passing null on close hands the back key back to its default behaviour.
        KeyEventHandler.instance.SetCloseEventHandler(open ? this : null);
    }

    public void CloseEvent()
    {
        // The stored action calls the same Activate or ScalePopup method with false, which in turn
        // calls SetOpenScreen(false) and clears this action.
        closeOpenScreen();
    }

    public void ButtonMoreCoin()
    {
        ActivateShopManager(true);
        // The shop is opened first with State.none, then switched, so it ends on the coin group.
        shopManager.SwitchToCoinGroup();
    }

    public void ActivateLevelsGroup(bool activate)
    {
        // The two groups are shown one at a time, and this switch does not use SetOpenScreen, so
        // back does not return from the level list.
        mainGroup.SetActive(!activate);
        levelGroup.SetActive(activate);
        FadeAlpha(true, activate ? levelGroup : mainGroup, fadeExceptions);
    }

    public void ActivateModeRunning()
    {
        ActivateLevelsGroup(true);
        SwitchModeRunning();
    }

    public void ActivateModeDestroy()
    {
        ActivateLevelsGroup(true);
        SwitchModeDestroy();
    }

    public void SwitchModeRunning()
    {
        runningButtonsGroup.gameObject.SetActive(true);
        destroyButtonsGroup.gameObject.SetActive(false);
        fogRunning.SetActive(true);
        fogDestroy.SetActive(false);
    }

    public void SwitchModeDestroy()
    {
        runningButtonsGroup.gameObject.SetActive(false);
        destroyButtonsGroup.gameObject.SetActive(true);
        fogRunning.SetActive(false);
        fogDestroy.SetActive(true);
    }

    public void SwitchModeCombine()
    {
    }

    /// <summary>
    /// Starts level id of mode type ((int)GameType): the killer controller reads its level from
    /// CommonData.currentLevelIndex, and the level's scene builder gives the controller its
    /// levelID and levelType.
    /// </summary>
    public void HandleButtonClick(int id, int type)
    {
        if (type == (int)GameType.killer_Destroy)
        {
            // Level ids are 1-based and this index is 0-based: button 3 stores 2.
            CommonData.currentLevelIndex = id - 1;
        }
        // The int mode is cast back to GameType to build the scene name, so type must match a
        // GameType value.
        SceneManager.LoadScene(GameControllerBase.LevelSceneName((GameType)type, id));
    }
}
