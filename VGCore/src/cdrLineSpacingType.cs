/*
 * Line spacing units: percent of character height, points, percent of point size, or mixed.
 */
namespace VGCore
{
    public enum cdrLineSpacingType
    {
        cdrPercentOfCharacterHeightLineSpacing = 0,
        cdrPointLineSpacing = 1,
        cdrPercentOfPointSizeLineSpacing = 2,
        cdrMixedLineSpacing = 3,
    }
}
