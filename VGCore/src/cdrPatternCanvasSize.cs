/*
 * Pattern canvas sizes: 16, 32 or 64 square, or custom at 3.
 */
namespace VGCore
{
    public enum cdrPatternCanvasSize
    {
        cdrPatternCanvas16x16 = 0,
        cdrPatternCanvas32x32 = 1,
        cdrPatternCanvas64x64 = 2,
        cdrPatternCanvasCustom = 3,
    }
}
