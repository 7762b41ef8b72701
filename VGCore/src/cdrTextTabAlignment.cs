/*
 * How text lines up on a tab stop.
 */
namespace VGCore
{
    public enum cdrTextTabAlignment
    {
        cdrTextTabLeft = 0,
        cdrTextTabRight = 1,
        cdrTextTabCenter = 2,
        cdrTextTabDecimal = 3,
    }
}
