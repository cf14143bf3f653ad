using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// Struct default means zero jumpDirection and zero jumpForce.
/// </summary>
[Token(Token = "0x200013E")]
public struct JumpEventParams
{
    [Token(Token = "0x40005DB")]
    [FieldOffset(Offset = "0x0")]
    public Vector2 jumpDirection;
    [Token(Token = "0x40005DC")]
    [FieldOffset(Offset = "0x8")]
    public float jumpForce;
    /// <summary>
    /// How far the jump button was charged, 0..100.
    /// </summary>
    public float progress;
    /// <summary>
    /// A boosted jump, which ends in a flip.
    /// </summary>
    public bool buff;
}
