/*
 * Outline kinds: none, a plain outline, or an enhanced outline.
 */
namespace VGCore
{
    public enum cdrOutlineType
    {
        cdrNoOutline = 0,
        cdrOutline = 1,
        cdrEnhancedOutline = 2,
    }
}
