/// <summary>
/// Sent through EventDispatcher&lt;EnemyDeathEvent&gt; under eventName when an enemy dies; the current
/// game controller hears it (GameControllerBase.OnEnemyDeath).
/// </summary>
public class EnemyDeathEvent
{
	public const string eventName = "EnemyDeath";

	public StickmanEnemy enemy;

	public EnemyDeathEvent(StickmanEnemy enemy)
	{
		this.enemy = enemy;
	}
}
