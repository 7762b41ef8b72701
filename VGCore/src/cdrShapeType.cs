/*
 * Shape kinds: curves 3, bitmaps 5, text 6 and groups 7.
 */
namespace VGCore
{
    public enum cdrShapeType
    {
        cdrNoShape = 0,
        cdrRectangleShape = 1,
        cdrEllipseShape = 2,
        cdrCurveShape = 3,
        cdrPolygonShape = 4,
        cdrBitmapShape = 5,
        cdrTextShape = 6,
        cdrGroupShape = 7,
    }
}
