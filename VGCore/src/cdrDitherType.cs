/*
 * Dithering methods, none plus four named methods, valued 0 to 4.
 */
namespace VGCore
{
    public enum cdrDitherType
    {
        cdrDitherNone = 0,
        cdrDitherOrdered = 1,
        cdrDitherJarvis = 2,
        cdrDitherStucki = 3,
        cdrDitherFloyd = 4,
    }
}
