/*
 * Halftone screen shapes, including two fixed patterns, 4x4 at 4 and 8x8 at 5.
 */
namespace VGCore
{
    public enum cdrHalftoneType
    {
        cdrHalftoneSquare = 0,
        cdrHalftoneRound = 1,
        cdrHalftoneLine = 2,
        cdrHalftoneCross = 3,
        cdrHalftoneFixed4x4 = 4,
        cdrHalftoneFixed8x8 = 5,
    }
}
