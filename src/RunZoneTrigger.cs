using UnityEngine;

/// <summary>
/// The zone of a level where the player runs; the player and the game controller only keep the
/// reference.
/// </summary>
public class RunZoneTrigger : MonoBehaviour
{
}
