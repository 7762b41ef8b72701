/*
 * Where a point lies relative to a shape: outside, on its margin, or inside.
 */
namespace VGCore
{
    public enum cdrPositionOfPointOverShape
    {
        cdrOutsideShape = 0,
        cdrOnMarginOfShape = 1,
        cdrInsideShape = 2,
    }
}
