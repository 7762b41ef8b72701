/*
 * Colour models, numbered as the host numbers them.
 */
namespace VGCore
{
    public enum cdrColorType
    {
        cdrColorPantone = 1,
        cdrColorCMYK = 2,
        cdrColorCMY = 4,
        cdrColorRGB = 5,
        cdrColorHSB = 6,
        cdrColorHLS = 7,
        cdrColorBlackAndWhite = 8,
        cdrColorGray = 9,
        cdrColorLab = 12,
        cdrColorRegistration = 20,
        cdrColorSpot = 25,
    }
}
