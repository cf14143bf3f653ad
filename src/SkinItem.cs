/*
 * Serializable skin piece: a parent limb name, a showParentGraphics flag, local position, rotation
 * and scale, a sprite, a color and a sorting order.
 */
using System;
using UnityEngine;

[Serializable]
public class SkinItem
{
    public string parentLimbName;
    public bool showParentGraphics;
    public Vector3 localPosition;
    public Quaternion localRotation;
    public Vector3 localScale;
    public Sprite sprite;
    public Color color;
    public int sortingOrder;
}
