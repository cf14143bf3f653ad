/*
 * An asset, created from the Assets menu as GamePlayConfig, that holds level settings: a float
 * list for each mode, a gun state per entry, and integer rewards for the first and later
 * completions in running and destroy modes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Levelların ayarları
/// </summary>
[CreateAssetMenu(fileName = "GamePlayConfig", menuName = "GamePlayConfig")]
public class GamePlayConfig : ScriptableObject
{
	[SerializeField] public List<float> runningMode;
	[SerializeField] public List<float> destroyMode;
	[SerializeField] public List<LevelGunState> useGun;
	// Reward
	[SerializeField] public List<int> runningFirstReward;
	[SerializeField] public List<int> runningSusequentReward;
	[SerializeField] public List<int> destroyFirstReward;
	[SerializeField] public List<int> destroySusequentReward;
}
