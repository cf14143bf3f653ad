/*
 * Serializable named skin made up of an array of SkinItem pieces.
 */
using System;
using UnityEngine;

[Serializable]
public class SkinOutfit
{
    public string skinName;

    public SkinItem[] items;
}
