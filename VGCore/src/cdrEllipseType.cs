/*
 * Whether an ellipse is whole, an arc, or a pie.
 */
namespace VGCore
{
    public enum cdrEllipseType
    {
        cdrEllipse = 0,
        cdrArc = 1,
        cdrPie = 2,
    }
}
