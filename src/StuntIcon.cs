/*
 * Serializable pair of a stunt name and its sprite.
 */
using UnityEngine;

[System.Serializable]
public class StuntIcon
{
    public string stuntName;
    public Sprite stuntSprite;
}
