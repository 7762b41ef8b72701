/*
 * Palette sort methods: reverse at 0, then hue, brightness, saturation, RGB, HSB and name.
 */
namespace VGCore
{
    public enum cdrPaletteSortMethod
    {
        cdrSortReverse = 0,
        cdrSortHue = 1,
        cdrSortBrightness = 2,
        cdrSortSaturation = 3,
        cdrSortRGB = 4,
        cdrSortHSB = 5,
        cdrSortName = 6,
    }
}
