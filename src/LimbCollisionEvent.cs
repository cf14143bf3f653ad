/*
 * Callback that receives the Unity Collision, a StickmanPhysicsLimb and a copy of the damage, so
 * changes a handler makes stay local.
 */
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x2000149")]
public delegate void LimbCollisionEvent(Collision collision, StickmanPhysicsLimb limb, LimbCollisionDamage damageInfo);
