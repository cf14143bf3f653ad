/*
 * Holds settings data for enemy weapons. The spawn settings place a weapon by local position and
 * rotation relative to its parent and list its joint connections. The custom settings hold tuning
 * values for firing, recoil, health and throwing, along with gun and blade prefabs. Both types are
 * serializable, so they can be edited in the Unity inspector.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

[Serializable]
public struct EnemyWeaponSpawnSettings
{
    public Vector3 localPosition;
    public Quaternion localRotation;
    public List<WeaponJointConnection> jointConnections;
}

[Serializable]
public class EnemyWeaponCustomSettings
{
    public float fireRate;
    public float maxShootRadius;
    public float recoilForce;
    public float shotForce;
    public float minShotAngleThreshold;
    public float shotTrailTime;
    public float weaponIKFollowRotation;
    public float health;
    public float distToEnemy;
    public bool useRandomTriggering;
    public float throwDelay;
    public float triggeringCallInterval;
    public GameObject gunPrefab;
    public GameObject bladePrefab;
    /// <summary>
    /// The weapon whose AI settings the enemy takes.
    /// </summary>
    public EnemyWeapon enemy;
}
