/*
 * Outline line join styles: miter, round, bevel, or -1 for undefined.
 */
namespace VGCore
{
    public enum cdrOutlineLineJoin
    {
        cdrOutlineUndefinedLineJoin = -1,
        cdrOutlineMiterLineJoin = 0,
        cdrOutlineRoundLineJoin = 1,
        cdrOutlineBevelLineJoin = 2,
    }
}
