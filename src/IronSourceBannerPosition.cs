/*
 * Two banner positions valued 1 and 2, so the enum's default 0 names neither of them.
 */
using Il2CppDummyDll;

[Token(Token = "0x2000046")]
public enum IronSourceBannerPosition
{
    [Token(Token = "0x4000126")]
    TOP = 1,
    [Token(Token = "0x4000127")]
    BOTTOM = 2
}
