/*
 * What a fountain fill does beyond its ends: pad, reflect or repeat.
 */
namespace VGCore
{
    public enum cdrFountainFillSpreadMethod
    {
        cdrFountainFillSpreadMethodPad = 0,
        cdrFountainFillSpreadMethodReflect = 1,
        cdrFountainFillSpreadMethodRepeat = 2,
    }
}
