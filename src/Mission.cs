/*
 * Serializable mission record with a title, a completion flag, a target amount and a coin reward.
 */
using System;
using UnityEngine;

[Serializable]
public class Mission
{
    public string title;
    public bool missionComplete;
    public int targetAchievement;
    public int coinReward;
}
