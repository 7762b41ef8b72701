/*
 * Measurement units, numbered as the host numbers them; cdrMillimeter is 3.
 */
namespace VGCore
{
    public enum cdrUnit
    {
        cdrTenthMicron = 0,
        cdrInch = 1,
        cdrFoot = 2,
        cdrMillimeter = 3,
        cdrCentimeter = 4,
        cdrPixel = 5,
        cdrMile = 6,
        cdrMeter = 7,
        cdrKilometer = 8,
        cdrDidots = 9,
        cdrAgate = 10,
        cdrYard = 11,
        cdrPica = 12,
        cdrCicero = 13,
        cdrPoint = 14,
    }
}
