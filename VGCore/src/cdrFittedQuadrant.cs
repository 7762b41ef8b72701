/*
 * Fitted quadrant: left, right, top or bottom, valued 0 to 3.
 */
namespace VGCore
{
    public enum cdrFittedQuadrant
    {
        cdrLeftQuadrant = 0,
        cdrRightQuadrant = 1,
        cdrTopQuadrant = 2,
        cdrBottomQuadrant = 3,
    }
}
