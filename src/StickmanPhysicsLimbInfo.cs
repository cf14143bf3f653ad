/*
 * Plain holder for a limb's collisionDamageModificator and its default mass.
 */
using UnityEngine;

public class StickmanPhysicsLimbInfo
{
    public float collisionDamageModificator;
    public float defaultLimbMass;
}
