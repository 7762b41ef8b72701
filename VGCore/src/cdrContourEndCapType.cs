/*
 * Contour end cap styles: butt, round and square, valued 0 to 2.
 */
namespace VGCore
{
    public enum cdrContourEndCapType
    {
        cdrContourButtCap = 0,
        cdrContourRoundCap = 1,
        cdrContourSquareCap = 2,
    }
}
