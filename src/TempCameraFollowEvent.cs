/// <summary>
/// When a TempFollowSettings entry of CameraFollow.defaultTempFollows runs its follow.
/// </summary>
public enum TempCameraFollowEvent
{
	OnGameStart,
	OnCameraRunStart,
	OnEnemyDeath,
	OnPlayerDeath,
	OnHornActivate
}
