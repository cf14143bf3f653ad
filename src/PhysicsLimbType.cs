/// <summary>
/// Physics role of a limb: none, root or child.
/// </summary>
public enum PhysicsLimbType
{
    none, root, child
}
