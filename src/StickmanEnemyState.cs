/// <summary>
/// alive is 0, so a default-initialized enemy state reads as alive. RunningToPlayer,
/// MirroringPlayer and Boss are living enemies' behaviours; any enemy is dead once it dies.
/// </summary>
public enum StickmanEnemyState
{
    alive, dead, RunningToPlayer, MirroringPlayer, Boss
}
