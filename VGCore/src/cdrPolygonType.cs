/*
 * Polygon kinds: polygon, star, or polygon as star.
 */
namespace VGCore
{
    public enum cdrPolygonType
    {
        cdrPolygon = 0,
        cdrStar = 1,
        cdrPolygonAsStar = 2,
    }
}
