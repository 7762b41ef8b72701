/*
 * Fountain fill blends: direct, rainbow clockwise, rainbow counterclockwise, or custom.
 */
namespace VGCore
{
    public enum cdrFountainFillBlendType
    {
        cdrDirectFountainFillBlend = 0,
        cdrRainbowCWFountainFillBlend = 1,
        cdrRainbowCCWFountainFillBlend = 2,
        cdrCustomFountainFillBlend = 3,
    }
}
