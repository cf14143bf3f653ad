using UnityEngine;

/// <summary>
/// The player's weapon holder in the destroy levels; the player only keeps the reference.
/// </summary>
public class PlayerWeaponSystem : MonoBehaviour
{
}
