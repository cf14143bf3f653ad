/// <summary>
/// Enemy weapon kinds. None is 0, so a default value means no weapon.
/// </summary>
public enum StickmanEnemyWeaponType
{
    None, Pistol, Shotgun, Rifle
}
