/*
 * Where dimension text sits: above, within or below the line.
 */
namespace VGCore
{
    public enum cdrDimensionPlacement
    {
        cdrDimensionAboveLine = 0,
        cdrDimensionWithinLine = 1,
        cdrDimensionBelowLine = 2,
    }
}
