/*
 * Dimension symbol choices: None at 0, then three symbols, each as an After/Before pair on the odd
 * and even values 1 to 6.
 */
namespace VGCore
{
    public enum cdrDimensionSymbol
    {
        cdrDimensionSymbolNone = 0,
        cdrDimensionSymbol1After = 1,
        cdrDimensionSymbol1Before = 2,
        cdrDimensionSymbol3After = 3,
        cdrDimensionSymbol3Before = 4,
        cdrDimensionSymbolDAfter = 5,
        cdrDimensionSymbolDBefore = 6,
    }
}
