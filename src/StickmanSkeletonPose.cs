/*
 * Serializable named pose built from a list of per-limb locations.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class StickmanSkeletonPose
{
    public string poseName;
    public List<StickmanSkeletonLimbLocationHolder> limbsLocations;
}
