/*
 * Linear units for dimensions, valued 0 to 20 without gaps.
 */
namespace VGCore
{
    public enum cdrDimensionLinearUnits
    {
        /// <summary>
        /// Several units appear twice, under an abbreviated and a full name on consecutive values,
        /// such as cdrDimensionUnitM at 9 and cdrDimensionUnitMeters at 10. These are distinct
        /// values, not aliases.
        /// </summary>
        cdrDimensionUnitInX = 0,
        cdrDimensionUnitIN = 1,
        cdrDimensionUnitInches = 2,
        cdrDimensionUnitFtX = 3,
        cdrDimensionUnitFT = 4,
        cdrDimensionUnitMI = 5,
        cdrDimensionUnitMiles = 6,
        cdrDimensionUnitYDS = 7,
        cdrDimensionUnitYards = 8,
        cdrDimensionUnitM = 9,
        cdrDimensionUnitMeters = 10,
        cdrDimensionUnitKM = 11,
        cdrDimensionUnitKilometers = 12,
        cdrDimensionUnitCM = 13,
        cdrDimensionUnitCentimeters = 14,
        cdrDimensionUnitMM = 15,
        cdrDimensionUnitMillimeters = 16,
        cdrDimensionUnitPicas = 17,
        cdrDimensionUnitPoints = 18,
        cdrDimensionUnitCiceros = 19,
        cdrDimensionUnitDidots = 20,
    }
}
