/*
 * Fill kinds, with gaps after 3. cdrPatternFill takes 9, the same number as the full-color pattern
 * style.
 */
namespace VGCore
{
    public enum cdrFillType
    {
        cdrNoFill = 0,
        cdrUniformFill = 1,
        cdrFountainFill = 2,
        cdrPostscriptFill = 3,
        cdrTextureFill = 8,
        cdrPatternFill = 9,
        cdrHatchFill = 10,
    }
}
