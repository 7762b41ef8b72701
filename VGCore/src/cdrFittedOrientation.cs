/*
 * Fitted orientation choices: rotate, vertical skew, horizontal skew, upright or transform, valued
 * 0 to 4.
 */
namespace VGCore
{
    public enum cdrFittedOrientation
    {
        cdrRotateOrientation = 0,
        cdrVerticalSkewOrientation = 1,
        cdrHorizontalSkewOrientation = 2,
        cdrUprightOrientation = 3,
        cdrTransformOrientation = 4,
    }
}
