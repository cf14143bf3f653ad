/*
 * Pairs a damage amount with the Unity RaycastHit that records the hit point and collider.
 */
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x2000147")]
public class LimbBulletDamageInfo
{
    [Token(Token = "0x40005F4")]
    [FieldOffset(Offset = "0x10")]
    public float damage;

    [Token(Token = "0x40005F5")]
    [FieldOffset(Offset = "0x14")]
    public RaycastHit hitInfo;
}
