/*
 * Angular units for dimensions: degrees, radians, gradians, and degrees with a symbol.
 */
namespace VGCore
{
    public enum cdrDimensionAngularUnits
    {
        cdrDimensionUnitDegrees = 0,
        cdrDimensionUnitRadians = 1,
        cdrDimensionUnitGradians = 2,
        cdrDimensionUnitDegreesSymbol = 3,
    }
}
