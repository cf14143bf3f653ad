/*
 * Five states; none is value 0, so a new field of this type starts as none.
 */
namespace BraneNor.CrossPromo
{
    public enum CrossPromoState
    {
        none,
        replication,
        appIconLoading,
        launching,
        failed
    }
}
