/*
 * Font line styles: none at 0, thin, thick and double lines with word-only variants, and mixed at
 * 7.
 */
namespace VGCore
{
    public enum cdrFontLine
    {
        cdrNoFontLine = 0,
        cdrSingleThinFontLine = 1,
        cdrSingleThinWordFontLine = 2,
        cdrSingleThickFontLine = 3,
        cdrSingleThickWordFontLine = 4,
        cdrDoubleThinFontLine = 5,
        cdrDoubleThinWordFontLine = 6,
        cdrMixedFontLine = 7,
    }
}
