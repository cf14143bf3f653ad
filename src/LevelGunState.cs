/*
 * Two states, none and useGun. Because none is zero, it is also the default.
 */
using Il2CppDummyDll;

[Token(Token = "0x2000157")]
public enum LevelGunState
{
    [Token(Token = "0x400064D")]
    none,
    [Token(Token = "0x400064E")]
    useGun
}
