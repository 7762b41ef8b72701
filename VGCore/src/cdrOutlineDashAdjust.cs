/*
 * Outline dash adjustment modes, with -1 as the undefined member.
 */
namespace VGCore
{
    public enum cdrOutlineDashAdjust
    {
        cdrOutlineDashAdjustUndefined = -1,
        cdrOutlineDashAdjustNone = 0,
        cdrOutlineDashAdjustFullLineScale = 1,
        cdrOutlineDashAdjustEvenCorner = 2,
    }
}
