/*
 * Connector line styles, valued 0 to 4 in declaration order.
 */
namespace VGCore
{
    public enum cdrConnectorType
    {
        cdrConnectorStraight = 0,
        cdrConnectorRightAngle = 1,
        cdrConnectorBSpline = 2,
        cdrConnectorBezier = 3,
        cdrConnectorObject = 4,
    }
}
