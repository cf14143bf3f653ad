/*
 * Two orientations; horizontal has underlying value 0 and vertical 1.
 */
namespace BraneNor.CrossPromo
{
    public enum CrossPromoOrientation
    {
        horizontal,
        vertical
    }
}
