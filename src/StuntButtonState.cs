/// <summary>
/// Stunt button states. equiped is 0, so it is the default value.
/// </summary>
public enum StuntButtonState
{
    equiped,unlocked,locked
}
