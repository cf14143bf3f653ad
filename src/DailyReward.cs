/*
 * Describes one daily reward slot: its kind and count, three icon objects matching the three State
 * values, and its current state.
 */
using UnityEngine;

public class DailyReward : MonoBehaviour
{
    public Species species;
    public int count;

    [SerializeField]
    private GameObject iconLocked;
    [SerializeField]
    private GameObject iconUnlock;
    [SerializeField]
    private GameObject iconCollected;

    private State state;

    public enum Species
    {
        money = 0,
        outfit = 1,
        pose = 2,
    }

    public enum State
    {
        locked = 0,
        unlock = 1,
        collected = 2,
    }
}
