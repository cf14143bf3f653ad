/*
 * A contract for anything that takes damage, with separate entry points for collision, bullet and
 * other damage.
 */
using UnityEngine;

public interface IDamageable
{
    void GetCollisionDamage(CollisionDamageArgs args);
    void GetBulletDamage(BulletDamageArgs args);
    void GetOtherDamage(OtherDamageArgs args);
}
