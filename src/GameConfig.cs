/*
 * Holds gameplay settings plus static ratio, game-win and level counters, reachable through the
 * static instance assigned in Awake.
 */
using UnityEngine;

public class GameConfig : MonoBehaviour
{
    public static GameConfig instance;
    public GamePlayConfig gamePlayConfig;
    private float width;
    private float height;
    private float deviceRatio;
    private float deviceHeight;
    public static float ratio;
    public static int currentGameWin;
    public static int targetGameWin;
    public static int firstDaily;
    public static int currentLevelFirstStart;
    private LevelHardConfig levelHardConfig;

    private void Awake()
    {
        // Each later Awake overwrites this, and it stays null until one runs.
        instance = this;
    }
}
