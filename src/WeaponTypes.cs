/*
 * Weapon types: an ammo supply kind, a joint paired with a limb name, and four weapon states, with
 * ready_to_shot as value 0.
 */
using System;
using Anima2D;
using UnityEngine;

public enum WeaponAmmoSupplyType
{
    infinite,
    limited
}

[Serializable]
public struct WeaponJointConnection
{
    public HingeJoint joint;
    public string limbName;
}

public enum WeaponState
{
    ready_to_shot,
    cooldown,
    reloading,
    broken
}
