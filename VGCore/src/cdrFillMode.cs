/*
 * Fill rule for paths: alternate (even-odd) at 0 or winding at 1.
 */
namespace VGCore
{
    public enum cdrFillMode
    {
        cdrFillAlternate = 0,
        cdrFillWinding = 1,
    }
}
