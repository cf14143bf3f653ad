/*
 * Value struct that names a limb and gives its linear and angular velocity vectors.
 */
using UnityEngine;

public struct StickmanLimbPhysicsMotionInfo
{
    public string limbName;
    public Vector3 velocity;
    public Vector3 angularVelocity;
}
