/*
 * Flip axes as bits, where cdrFlipBoth (3) equals horizontal 1 OR vertical 2.
 */
namespace VGCore
{
    public enum cdrFlipAxes
    {
        cdrFlipHorizontal = 1,
        cdrFlipVertical = 2,
        cdrFlipBoth = 3,
    }
}
