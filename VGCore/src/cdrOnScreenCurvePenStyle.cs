/*
 * On-screen curve pen patterns, with solid at 0 and dashed and dotted mixes up to 5.
 */
namespace VGCore
{
    public enum cdrOnScreenCurvePenStyle
    {
        cdrOnScreenCurvePenSolid = 0,
        cdrOnScreenCurvePenDash = 1,
        cdrOnScreenCurvePenDot = 2,
        cdrOnScreenCurvePenDashDot = 3,
        cdrOnScreenCurvePenDashDotDot = 4,
        cdrOnScreenCurvePenAlternatingDots = 5,
    }
}
