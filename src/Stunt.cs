/*
 * Serializable stunt entry with a reference to a StuntShopManager, a pose id, a name key, a shown
 * name, a string price, a sprite, a button state and valueState.
 */
using System;
using UnityEngine;

[Serializable]
public class Stunt
{
    public StuntShopManager stuntShopManager;
    public int idPose;
    public string nameKey; 
    public string nameShow; 
    public string price; 
    public Sprite sprite;
    public StuntButtonState stuntButtonState;
    public string valueState;
}
