/*
 * Palette kinds: fixed, custom, or document palette.
 */
namespace VGCore
{
    public enum cdrPaletteType
    {
        cdrFixedPalette = 0,
        cdrCustomPalette = 1,
        cdrDocumentPalette = 2,
    }
}
