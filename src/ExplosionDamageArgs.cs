using UnityEngine;

/// <summary>
/// Damage argümanları
/// </summary>
public struct ExplosionDamageArgs
{
    /// <summary>
    /// A default instance has all three fields at 0.
    /// </summary>
    public float mainDamage;
    public float distance;
    public float damage;
}
