using UnityEngine;

/// <summary>
/// Game controller for the menu scene. It fills in every GameControllerBase hook and adds a follow
/// target and a motion speed of its own.
/// </summary>
public class MainMenuGC : GameControllerBase
{
    public Transform playerFollowTarget;
    public float motionSpeed;
    private Vector3 targetPlayerPosition;
    private Vector3 smoothDamp;

    protected override void Awake()
    {
    }

    protected override void Start()
    {
    }

    private void Update()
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
        return default;
    }

    public override void RestartLevelHard()
    {
    }

    public override void RestartLevel()
    {
    }

    public MainMenuGC()
    {
    }
}
