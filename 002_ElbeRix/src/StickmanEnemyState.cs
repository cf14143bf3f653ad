/// <summary>
/// alive is 0, so a default-initialized enemy state reads as alive.
/// </summary>
public enum StickmanEnemyState
{
    alive, dead
}
