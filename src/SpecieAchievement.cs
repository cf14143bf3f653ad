/// <summary>
/// The four achievement kinds: RunEnd, KillEnd, BuyOutfit and BuyPose.
/// </summary>
public enum SpecieAchievement
{
    RunEnd,
    KillEnd,
    BuyOutfit,
    BuyPose
}
