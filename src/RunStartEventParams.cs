using UnityEngine;

/// <summary>
/// Struct passed by value; a handler changing runForce does not affect the sender.
/// </summary>
public struct RunStartEventParams
{
    public float runForce;
    /// <summary>
    /// The run animation's speed, 0..1 between the runner's slowest and fastest.
    /// </summary>
    public float runSpeed;
    public bool buff;
    /// <summary>
    /// Zero means the way the stickman faces.
    /// </summary>
    public Vector2 runDirection;

    public RunStartEventParams(float runForce, float runSpeed, bool buff, Vector2 runDirection)
    {
        this.runForce = runForce;
        this.runSpeed = runSpeed;
        this.buff = buff;
        this.runDirection = runDirection;
    }
}
