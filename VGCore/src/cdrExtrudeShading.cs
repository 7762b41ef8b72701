/*
 * How extrusion faces are filled: object fill, solid fill, or color shading.
 */
namespace VGCore
{
    public enum cdrExtrudeShading
    {
        cdrExtrudeObjectFill = 0,
        cdrExtrudeSolidFill = 1,
        cdrExtrudeColorShading = 2,
    }
}
