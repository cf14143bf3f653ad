/*
 * Joint strength states run from weakest to strongest, with default_joint in the middle and
 * poorConnection placed after them all.
 */
using Il2CppDummyDll;

[Token(Token = "0x200013C")]
public enum JointsFrequencyState
{
    [Token(Token = "0x40005D0")]
    weak_3_joint,
    [Token(Token = "0x40005D1")]
    weak_2_joint,
    [Token(Token = "0x40005D2")]
    weak_1_joint,
    [Token(Token = "0x40005D3")]
    weak_0_joint,
    /// <summary>
    /// The members take implicit values counting from zero, so default_joint is 4 and
    /// poorConnection is 8. The enum's default value is weak_3_joint, not default_joint.
    /// </summary>
    [Token(Token = "0x40005D4")]
    default_joint,
    [Token(Token = "0x40005D5")]
    strong_0_joint,
    [Token(Token = "0x40005D6")]
    strong_1_joint,
    [Token(Token = "0x40005D7")]
    strong_2_joint,
    /// <summary>
    /// No joints-frequency condition was met.
    /// </summary>
    poorConnection
}
