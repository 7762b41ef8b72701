/*
 * Outline line cap styles, with -1 as the undefined member.
 */
namespace VGCore
{
    public enum cdrOutlineLineCaps
    {
        cdrOutlineUndefinedLineCaps = -1,
        cdrOutlineButtLineCaps = 0,
        cdrOutlineRoundLineCaps = 1,
        cdrOutlineSquareLineCaps = 2,
    }
}
