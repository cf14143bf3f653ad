/*
 * A contract for anything that exposes its array of stickman skeleton limbs.
 */
using UnityEngine;

public interface IStickmanSkeletonHolder
{
    StickmanSkeletonLimb[] GetSkeletonLimbs();
}
