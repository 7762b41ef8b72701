/*
 * Whether a dimension is linear (0) or angular (1).
 */
namespace VGCore
{
    public enum cdrDimensionType
    {
        cdrDimensionLinear = 0,
        cdrDimensionAngular = 1,
    }
}
