/*
 * Shape properties to compare. Each value is a distinct power of two, so several can be OR-ed
 * together: width 64 plus height 128 gives 192.
 */
namespace VGCore
{
    public enum cdrCompareType
    {
        cdrCompareShapeType = 1,
        cdrCompareFillType = 2,
        cdrCompareFill = 4,
        cdrCompareOutlineWidth = 8,
        cdrCompareOutlineColor = 16,
        cdrCompareOutline = 32,
        cdrCompareShapeWidth = 64,
        cdrCompareShapeHeight = 128,
    }
}
