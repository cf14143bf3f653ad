/*
 * Declares the daily reward popup: its reward slots, the selected slot, claim and claimed buttons,
 * display groups for coins, combo coins, pose and outfit, reward texts, and a stored Callback.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardPopup : MonoBehaviour
{
    public DailyReward[] dailyRewards;
    public Transform content;
    private DailyReward dailyRewardSelected;
    public GameObject buttonClaim;
    public GameObject buttonClaimed;
    public GameObject claimGroup;
    public GameObject groupCoin;
    public GameObject groupComboCoin;
    public GameObject groupPose;
    public GameObject groupOutfit;
    public Text rewardTextCoin1;
    public Text rewardTextCoin2;
    public Text rewardTextAll;
    public Text buttonTextCoin;
    public GameObject iconOutfit1;
    public GameObject iconOutfit2;
    public GameObject notification;
    public CanvasRenderer[] fadeExceptions;
    private Callback _callback;
}
