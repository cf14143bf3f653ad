/*
 * Serializable layout settings for a group of button RectTransforms: a rawLength count, top and
 * right offsets, button width and height, and the horizontal and vertical gaps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MenuButtonSortingGroup
{

    public List<RectTransform> buttons;

    public int rawLength;
    public float topOffset;
    public float rightOffset;

    public float buttonWidth;
    public float buttonHeight;

    public float gapWidth;
    public float gapHeight;

}
