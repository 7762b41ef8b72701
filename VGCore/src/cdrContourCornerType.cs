/*
 * Contour corner styles, where values 3 to 5 are the mitered forms of 0 to 2 in the same order.
 */
namespace VGCore
{
    public enum cdrContourCornerType
    {
        cdrContourCornerBevel = 0,
        cdrContourCornerOffsetBevel = 1,
        cdrContourCornerRound = 2,
        cdrContourCornerMiteredBevel = 3,
        cdrContourCornerMiteredOffsetBevel = 4,
        cdrContourCornerMiteredRound = 5,
    }
}
