/*
 * Serializable wrapper around a single StickmanSkeletonLimb reference.
 */
using System;
using UnityEngine;

[Serializable]
public class SkinHolderLimb
{
    public StickmanSkeletonLimb skeletonLimb;
}
