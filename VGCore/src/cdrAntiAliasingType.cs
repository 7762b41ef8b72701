/*
 * Smoothing of an exported bitmap: none, normal or supersampled.
 */
namespace VGCore
{
    public enum cdrAntiAliasingType
    {
        cdrNoAntiAliasing = 0,
        cdrNormalAntiAliasing = 1,
        cdrSupersampling = 2,
    }
}
