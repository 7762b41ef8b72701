/*
 * Text case settings: normal, small caps, all caps, and mixed at 3.
 */
namespace VGCore
{
    public enum cdrFontCase
    {
        cdrNormalFontCase = 0,
        cdrSmallCapsFontCase = 1,
        cdrAllCapsFontCase = 2,
        cdrMixedFontCase = 3,
    }
}
