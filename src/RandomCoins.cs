/*
 * Holds inspector-set references only: an array of text slots, one total text, two colors, one
 * audio source and two audio clips.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomCoins : MonoBehaviour
{
    public Text[] randomSlots;

    public Text totalRewardText;

    public Color notSetColor;

    public Color setColor;

    public AudioSource audioSource;

    public AudioClip coinRollSound;

    public AudioClip coinWinSound;

}
