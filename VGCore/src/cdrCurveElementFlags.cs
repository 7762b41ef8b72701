/*
 * Bit flags on a curve element, 1, 4, 8 and 128, which can be combined.
 */
namespace VGCore
{
    public enum cdrCurveElementFlags
    {
        cdrFlagSelected = 1,
        cdrFlagUser = 4,
        cdrFlagClosed = 8,
        cdrFlagValid = 128,
    }
}
