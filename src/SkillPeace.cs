/*
 * Serializable skill entry with an id, an integer state, a price and a float value.
 */
using System;
using UnityEngine;

[Serializable]
public class SkillPeace
{
    public int id;
    public int state;
    public int price;
    public float value;
}
