/*
 * Palette versions, valued 0 and 1 rather than 9 and 12.
 */
namespace VGCore
{
    public enum cdrPaletteVersion
    {
        cdrPaletteVersion9 = 0,
        cdrPaletteVersion12 = 1,
    }
}
