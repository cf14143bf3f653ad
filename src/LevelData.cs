/*
 * Serializable value that pairs a level id with two reward integers, firstReward and
 * susequentReward. Because it is a struct, every copy is independent.
 */
using System;
using Il2CppDummyDll;

[Token(Token = "0x2000145")]
[Serializable]
public struct LevelData
{
    [Token(Token = "0x40005F1")]
    [FieldOffset(Offset = "0x0")]
    public int id;
    [Token(Token = "0x40005F2")]
    [FieldOffset(Offset = "0x4")]
    public int firstReward;
    [Token(Token = "0x40005F3")]
    [FieldOffset(Offset = "0x8")]
    public int susequentReward;
}
