/*
 * Where a contour grows: inside, outside, or toward the center.
 */
namespace VGCore
{
    public enum cdrContourDirection
    {
        cdrContourInside = 0,
        cdrContourOutside = 1,
        cdrContourToCenter = 2,
    }
}
