/*
 * Fitted vertical placement, with custom at 0 and then baseline, ascender, descender and center at
 * 1 to 4.
 */
namespace VGCore
{
    public enum cdrFittedVertPlacement
    {
        cdrCustomVertPlacement = 0,
        cdrBaselineVertPlacement = 1,
        cdrAscenderVertPlacement = 2,
        cdrDescenderVertPlacement = 3,
        cdrCenterVertPlacement = 4,
    }
}
