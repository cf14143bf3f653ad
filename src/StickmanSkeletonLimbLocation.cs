/*
 * Serializable position and rotation pair for one skeleton limb.
 */
using System;
using UnityEngine;

[Serializable]
public class StickmanSkeletonLimbLocation
{
    public Vector3 position;
    public Quaternion rotation;
}
