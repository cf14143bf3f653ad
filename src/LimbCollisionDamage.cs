/*
 * Carries a collision's damage together with its minDamage and maxDamage bounds and a
 * damagePercent. It is the damage argument passed to LimbCollisionEvent.
 */
using Il2CppDummyDll;

[Token(Token = "0x2000148")]
public struct LimbCollisionDamage
{
    [Token(Token = "0x40005F6")]
    [FieldOffset(Offset = "0x0")]
    public float minDamage;
    [Token(Token = "0x40005F7")]
    [FieldOffset(Offset = "0x4")]
    public float maxDamage;
    [Token(Token = "0x40005F8")]
    [FieldOffset(Offset = "0x8")]
    public float damage;
    [Token(Token = "0x40005F9")]
    [FieldOffset(Offset = "0xC")]
    public float damagePercent;
}
