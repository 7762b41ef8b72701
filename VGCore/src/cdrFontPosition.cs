/*
 * Text position: normal, subscript, superscript or mixed, valued 0 to 3.
 */
namespace VGCore
{
    public enum cdrFontPosition
    {
        cdrNormalFontPosition = 0,
        cdrSubscriptFontPosition = 1,
        cdrSuperscriptFontPosition = 2,
        cdrMixedFontPosition = 3,
    }
}
