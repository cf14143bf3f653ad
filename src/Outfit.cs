/*
 * Serializable outfit entry that holds a reference to an OutfitCanvasManager, an id, a name, a
 * price stored as a string, an ad target, a species, a button state and float properties.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class Outfit
{
    public OutfitCanvasManager outfitCanvasManager;
    public int itemId;
    public string name;
    public string price;
    public int targetAds;
    public OutfitItemButton.Species species;
    public OutfitItemButton.OutfitItemButtonState state;
    public List<OutfitSerializableFloatProperty> properties;
}
