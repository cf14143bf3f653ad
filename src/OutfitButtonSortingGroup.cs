/*
 * Serializable layout settings for OutfitItemButtons under a root GameObject: a rawLength count,
 * top and right offsets, button size and gaps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class OutfitButtonSortingGroup
{
    public GameObject root;
    
    public List<OutfitItemButton> buttons;

    public int rawLength;
    public float topOffset;
    public float rightOffset;

    public float buttonWidth;
    public float buttonHeight;

    public float gapWidth;
    public float gapHeight;

}
