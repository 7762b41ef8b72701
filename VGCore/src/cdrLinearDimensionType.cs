/*
 * Linear dimension orientation: horizontal, vertical or slanted, valued 0 to 2.
 */
namespace VGCore
{
    public enum cdrLinearDimensionType
    {
        cdrDimensionHorizontal = 0,
        cdrDimensionVertical = 1,
        cdrDimensionSlanted = 2,
    }
}
