using UnityEngine;

/// <summary>
/// The player's weapon holder: one weapon a Player_Weapon module (in the enum's order), of which
/// the chosen one is out and activated.
/// </summary>
public class PlayerWeaponSystem : MonoBehaviour
{
	public PlayerWeapon[] weapons;

	public PlayerWeapon currentWeapon;

	public void ActivateWeapon(Player_Weapon module)
	{
		this.currentWeapon = this.weapons[(int)module];
		foreach (PlayerWeapon weapon in this.weapons)
		{
			weapon.gameObject.SetActive(weapon == this.currentWeapon);
			weapon.activated = weapon == this.currentWeapon;
		}
	}
}
