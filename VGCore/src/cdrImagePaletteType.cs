/*
 * Image palette kinds, valued 0 to 9 in order with no gaps. Custom is 9.
 */
namespace VGCore
{
    public enum cdrImagePaletteType
    {
        cdrPaletteUniform = 0,
        cdrPaletteStdVGA = 1,
        cdrPaletteAdaptive = 2,
        cdrPaletteOptimized = 3,
        cdrPaletteBlackBody = 4,
        cdrPaletteGrayscale = 5,
        cdrPaletteSystem = 6,
        cdrPaletteIE = 7,
        cdrPaletteNetscape = 8,
        cdrPaletteCustom = 9,
    }
}
