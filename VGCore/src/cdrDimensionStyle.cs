/*
 * Dimension number styles: decimal, fractional, engineering and architectural, valued 0 to 3.
 */
namespace VGCore
{
    public enum cdrDimensionStyle
    {
        cdrDimensionStyleDecimal = 0,
        cdrDimensionStyleFractional = 1,
        cdrDimensionStyleEngineering = 2,
        cdrDimensionStyleArchitectural = 3,
    }
}
