public class ParkourGC : GameControllerBase
{
	protected override void Awake()
	{
	}

	protected override void Start()
	{
	}

	public void InitializeGame()
	{
	}

	public void OnStartMotion()
	{
	}

	public override void OnPlayerDeath()
	{
	}

	public override void ReachFinish()
	{
	}

	public override void OnEnemyDeath(StickmanEnemy enemy)
	{
	}

	public override GameType GetGameType()
	{
		return default(GameType);
	}

	public override bool CurrentLevelIsLast()
	{
		return false;
	}

	public override void GotoMainMenu()
	{
	}

	private void CallBackGoToMainMenu()
	{
	}

	public override void SkipLevel()
	{
	}

	public override void RestartLevelHard()
	{
	}

	private void CallbackRestartLevelHard()
	{
	}

	public override void RestartLevel()
	{
	}

	private void ActionRestartLevel()
	{
	}

	protected void OnLose()
	{
	}

	/// <summary>
	/// Calling OnWin() with no argument passes true for showAdvert.
	/// </summary>
	protected void OnWin(bool showAdvert = true)
	{
	}

	public ParkourGC()
	{
	}

	/// <summary>
	/// The parkour mode counts 20 levels. Because this is a const, the value is compiled into every
	/// caller that reads it.
	/// </summary>
	public const int parkourLevelsCount = 20;

	private int indexads;
}
