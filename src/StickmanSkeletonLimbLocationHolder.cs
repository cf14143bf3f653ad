/*
 * Serializable link from a limb name to its stored location.
 */
using System;
using UnityEngine;

[Serializable]
public class StickmanSkeletonLimbLocationHolder
{
    public string limbName;
    public StickmanSkeletonLimbLocation limbLocation;
}
