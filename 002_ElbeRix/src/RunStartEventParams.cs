using UnityEngine;

/// <summary>
/// Struct passed by value; a handler changing runForce does not affect the sender.
/// </summary>
public struct RunStartEventParams
{
    public float runForce;
}
