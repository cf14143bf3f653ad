/// <summary>
/// The player's two weapons: Pistol is 0 and Sniper is 1.
/// </summary>
public enum Player_Weapon
{
	Pistol,
	Sniper
}
