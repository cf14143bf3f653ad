/*
 * Declares the achievement popup's state: a full mission list, three further lists named after the
 * row button states, the row components, and the reward display objects and texts.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AchievementPopUp : MonoBehaviour
{
    private List<Mission> listAchievements;
    private List<Mission> listNoClaim;
    private List<Mission> listClaim;
    private List<Mission> listCompleted;
    public List<AchievementObject> achievementObjects;
    public GameObject showRewardPopup;
    public GameObject groupCoin;
    public GameObject groupAll;
    public Text rewardTextCoin1;
    public Text rewardTextCoin2;
    public Text rewardTextAll;
    public Text buttonTextCoin;
    private int achievementCoinReward;
    public GameObject notification;
    public CanvasRenderer[] fadeExceptions;
}
