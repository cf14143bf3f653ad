/*
 * Serializable struct that holds one color for each of the locked, unlocked and equiped states.
 */
using System;
using UnityEngine;

[Serializable]
public struct StuntButtonStatesColors
{
    public Color lockedColor;
    public Color unlockedColor;
    public Color equipedColor;
}
