/*
 * Ammo supply that never runs out: HasAmmo returns true, both counts report zero, and shooting
 * consumes nothing.
 */
using System;

[Serializable]
public class InfiniteAmmoSupplyModule : IAmmoSupplyModule
{
    public override bool HasAmmo() { 
        return true;
    }

    public override int GetCurrentAmmoCount() { 
        return 0;
    }

    public override int GetMaxAmmoCount() { 
        return 0;
    }

    public override void OnShoot() {}
}
