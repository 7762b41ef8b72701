/*
 * Drop shadow kinds: flat, or bottom, top, left and right.
 */
namespace VGCore
{
    public enum cdrDropShadowType
    {
        cdrDropShadowFlat = 0,
        cdrDropShadowBottom = 1,
        cdrDropShadowTop = 2,
        cdrDropShadowLeft = 3,
        cdrDropShadowRight = 4,
    }
}
