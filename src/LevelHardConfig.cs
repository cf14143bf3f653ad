/*
 * Groups modeId, levelId and currentReset as integers. Because this is a class, every holder of an
 * instance sees changes made to it.
 */
using Il2CppDummyDll;

[Token(Token = "0x20000A6")]
public class LevelHardConfig
{
    [Token(Token = "0x4000331")]
    [FieldOffset(Offset = "0x10")]
    public int modeId;
    [Token(Token = "0x4000332")]
    [FieldOffset(Offset = "0x14")]
    public int levelId;
    [Token(Token = "0x4000333")]
    [FieldOffset(Offset = "0x18")]
    public int currentReset;
}
