/*
 * Declares the scene references for one achievement entry: a title, a slider image and ratio text,
 * reward text, and three button objects matching the ButtonState values.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementObject : MonoBehaviour
{
    public AchievementPopUp manager;
    public Text title;
    public Image imageSlider;
    public Text ratioSlider;
    public Text rewardText;
    public GameObject noClaim;
    public GameObject claim;
    public GameObject completed;
    private Mission achievement;

    public enum ButtonState
    {
        NoClaim = 0,
        Claim = 1,
        Completed = 2,
    }
}
