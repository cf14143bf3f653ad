/// <summary>
/// Player states. alive is 0, so a default value reads as alive.
/// </summary>
public enum StickmanPlayerState
{
    alive, dead
}
