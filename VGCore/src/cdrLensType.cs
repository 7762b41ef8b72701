/*
 * Lens effects, valued 0 to 10 without gaps, from magnify to custom color map.
 */
namespace VGCore
{
    public enum cdrLensType
    {
        cdrLensMagnify = 0,
        cdrLensFishEye = 1,
        cdrLensWireframe = 2,
        cdrLensColorLimit = 3,
        cdrLensColorAdd = 4,
        cdrLensInvert = 5,
        cdrLensBrighten = 6,
        cdrLensTintedGrayscale = 7,
        cdrLensHeatMap = 8,
        cdrLensTransparency = 9,
        cdrLensCustomColorMap = 10,
    }
}
