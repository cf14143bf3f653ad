/*
 * Drives the shop screen: fades its UI in or out, opens and closes dialogs with a scale tween,
 * switches between the outfit, pose and coin groups, and shows the coin balance. Fades and popups
 * use DOTween tweens of 0.2 seconds; a popup's canvas is shown before the popup grows and hidden
 * only after it shrinks. Group switching and icon switching go together, so after each switch
 * exactly one group and its matching icon are shown.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
#pragma warning disable CS0649
    [SerializeField] private GameObject background;
    [SerializeField] private GameObject info;
    [SerializeField] private OutfitCanvasManager outfitGroup;
    [SerializeField] private StuntShopManager stuntShopManager;
    [SerializeField] private CoinManager coinManager;
    public Text moneyText;

    [SerializeField] private GameObject dialog;
    [SerializeField] private GameObject dialogOutfit1;
    [SerializeField] private GameObject dialogOutfit2;
    [SerializeField] private GameObject dialogPose1;
    [SerializeField] private GameObject dialogPose2;
    [SerializeField] private GameObject dialogCoin;

    [SerializeField] private GameObject offOutfit;
    [SerializeField] private GameObject offPose;
    [SerializeField] private GameObject offCoin;

    [SerializeField] private GameObject iconOutfit;
    [SerializeField] private GameObject iconPose;
    [SerializeField] private GameObject iconCoin;

    [Header("For tweaking only")]
    public CanvasRenderer[] fadeExceptions;
#pragma warning restore CS0649

    public enum State
    {
        none,
        outfit,
        pose,
        coin
    }

    /// <summary>
    /// Tweens the CanvasRenderer alpha of each ShopFade to 1 when inOrOut is true, else to 0, over
    /// 0.2 seconds. With no targetRoot it searches the whole scene; renderers listed in exceptions
    /// keep their alpha.
    /// </summary>
    void FadeAlpha(
        bool inOrOut,
        GameObject targetRoot = null,
        CanvasRenderer[] exceptions = null
    )
    {
        var fades = targetRoot is null
            ? FindObjectsOfType<ShopFade>()
            : targetRoot.GetComponentsInChildren<ShopFade>();

        float alpha = inOrOut ? 1 : 0f;

        foreach (ShopFade fade in fades)
        {
            if (exceptions is null || !(exceptions.Contains(fade.cr)))
                DOTween.ToAlpha(() => fade.cr.GetColor(), color => fade.cr.SetColor(color), alpha, 0.2f);
        }
    }

    /// <summary>
    /// Opening sets the popup to zero scale, activates its canvas and grows the popup to full size;
    /// closing does nothing unless the canvas is active, and then shrinks the popup and hides the
    /// canvas. Each path ends by restoring the popup's scale to one through an empty sequence's
    /// completion, so the popup is left at full scale.
    /// </summary>
    void ScalePopup(bool inOrOut, GameObject popup, GameObject canvas)
    {
        void ResetScale()
        {
            popup.transform.localScale = Vector3.one;
        }

        if (inOrOut)
        {
            popup.transform.localScale = Vector3.zero;
            // A dialog of this canvas still closing would hide the canvas, and this one with it.
            foreach (Transform other in canvas.transform)
                other.DOKill();
            canvas.SetActive(true);

            popup.transform.DOScale(Vector3.one, 0.2f)
                .OnComplete(() => { DOTween.Sequence().OnComplete(ResetScale); });
        }
        else
        {
            if (canvas.activeSelf)
            {
                popup.transform.DOScale(Vector3.zero, 0.2f)
                    .OnComplete(() =>
                    {
                        DOTween.Sequence().OnComplete(ResetScale);
                        canvas.SetActive(false);
                    });
            }
        }
    }

    /// <summary>
    /// Reports whether the background object itself is active, ignoring its parents.
    /// </summary>
    public bool IsActivate()
    {
        return background.activeSelf;
    }

    /// <summary>
    /// Only fades the scene's ShopFade renderers, except fadeExceptions; state has no effect here.
    /// </summary>
    public void Activate(bool activate, State state)
    {
        FadeAlpha(activate, exceptions: fadeExceptions);
    }

    public enum DialogState
    {
        outfit1,
        outfit2,
        pose1,
        pose2,
        coin,
    }

    /// <summary>
    /// Both outfit dialogs share the offOutfit canvas and both pose dialogs share offPose, so
    /// closing either dialog of a pair hides that shared canvas.
    /// </summary>
    public void ActivateDialog(bool activate, DialogState dialogState)
    {
        switch (dialogState)
        {
            case DialogState.outfit1:
                ScalePopup(activate, dialogOutfit1, offOutfit);
                break;
            case DialogState.outfit2:
                ScalePopup(activate, dialogOutfit2, offOutfit);
                break;
            case DialogState.pose1:
                ScalePopup(activate, dialogPose1, offPose);
                break;
            case DialogState.pose2:
                ScalePopup(activate, dialogPose2, offPose);
                break;
            case DialogState.coin:
                ScalePopup(activate, dialogCoin, offCoin);
                break;
        }
    }

    public void SwitchToOutfit()
    {
        outfitGroup.gameObject.SetActive(true);
        stuntShopManager.gameObject.SetActive(false);
        coinManager.gameObject.SetActive(false);
        SwitchIcon(State.outfit);
    }

    public void SwitchToPose()
    {
        outfitGroup.gameObject.SetActive(false);
        stuntShopManager.gameObject.SetActive(true);
        coinManager.gameObject.SetActive(false);
        SwitchIcon(State.pose);
    }

    public void SwitchToCoinGroup()
    {
        outfitGroup.gameObject.SetActive(false);
        stuntShopManager.gameObject.SetActive(false);
        coinManager.gameObject.SetActive(true);
        SwitchIcon(State.coin);
    }

    /// <summary>
    /// A state of none hides all three icons.
    /// </summary>
    void SwitchIcon(State state)
    {
        iconOutfit.SetActive(state == State.outfit);
        iconPose.SetActive(state == State.pose);
        iconCoin.SetActive(state == State.coin);
    }

    /// <summary>
    /// Adds the coins through the coin effect, which counts the shown balance up.
    /// </summary>
    public void cashCoin(int amount)
    {
        EffectMoreCoin.instance.MoreMoney(amount);
    }

    /// <summary>
    /// Adds add coins (0 adds none) and, when refresh is set, shows the balance from GameData,
    /// grouped by thousands when formatted is set.
    /// </summary>
    public void Money(bool refresh, bool formatted, int add)
    {
        GameData.instance.AddMoney(add);
        if (refresh)
            moneyText.text = formatted ? GameData.instance.GetFormatedMoneyText() : GameData.instance.money.ToString();
    }

    private void Start()
    {
        Money(true, true, 0);
    }

    public CoinManager GetCoinManager()
    {
        return coinManager;
    }
}
