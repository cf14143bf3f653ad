/*
 * Game controller for the main menu scene: on Start it marks the game as not started with no game
 * type, and each frame it pulls the menu's player toward playerFollowTarget, while the level
 * callbacks inherited from GameControllerBase are left empty here.
 */
using UnityEngine;

public class MainMenuGC : GameControllerBase
{
    public Transform playerFollowTarget;
    public float motionSpeed;
    private Vector3 targetPlayerPosition;
    private Vector3 smoothDampVelocity;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();
        // Runs after base.Start, so these two values are the last ones Start assigns.
        InitializeGame();
    }

    /// <summary>
    /// The menu's player keeps following playerFollowTarget, at motionSpeed at most.
    /// </summary>
    private void Update()
    {
        // The target is sampled again every frame, so moving playerFollowTarget moves the player
        // with it.
        targetPlayerPosition = playerFollowTarget.position;
        Transform playerTransform = stickmanPlayer.transform;
        // With a smooth time of one frame, damping alone would close the gap almost at once, so
        // motionSpeed sets the pace; smoothDampVelocity is kept between frames through ref.
        playerTransform.position = Vector3.SmoothDamp(playerTransform.position, targetPlayerPosition, ref smoothDampVelocity, Time.deltaTime, motionSpeed);
    }

    /// <summary>
    /// The menu has no level, so no game type.
    /// </summary>
    public void InitializeGame()
    {
        gameType = GameType.none;
        gameState = GameState.before_start;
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
