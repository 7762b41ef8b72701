/*
 * Pattern fill kinds: two-color, full-color and bitmap, valued 0 to 2.
 */
namespace VGCore
{
    public enum cdrPatternFillType
    {
        cdrTwoColorPattern = 0,
        cdrFullColorPattern = 1,
        cdrBitmapPattern = 2,
    }
}
