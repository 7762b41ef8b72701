/*
 * Fill style kinds. Values 0 to 3 and 8 to 10 match the numbers in cdrFillType, while pattern
 * styles split into 4, 6 and 9.
 */
namespace VGCore
{
    public enum cdrFillStyleType
    {
        cdrNoFillStyle = 0,
        cdrUniformFillStyle = 1,
        cdrFountainFillStyle = 2,
        cdrPostscriptFillStyle = 3,
        cdrTwoColorPatternFillStyle = 4,
        cdrBitmapPatternFillStyle = 6,
        cdrTextureFillStyle = 8,
        cdrFullColorPatternFillStyle = 9,
        cdrHatchFillStyle = 10,
    }
}
