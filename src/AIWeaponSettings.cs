using System;

/// <summary>
/// How the enemy AI handles its weapon; an enemy takes them from the weapon its custom settings name.
/// </summary>
[Serializable]
public class AIWeaponSettings
{
}
