/*
 * Kinds of curve element: start, line, curve and control, valued 0 to 3.
 */
namespace VGCore
{
    public enum cdrCurveElementType
    {
        cdrElementStart = 0,
        cdrElementLine = 1,
        cdrElementCurve = 2,
        cdrElementControl = 3,
    }
}
