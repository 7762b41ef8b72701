/*
 * Edge profile kinds, valued 0 to 5 from linear to Gaussian.
 */
namespace VGCore
{
    public enum cdrEdgeType
    {
        cdrEdgeLinear = 0,
        cdrEdgeSquared = 1,
        cdrEdgeFlat = 2,
        cdrEdgeInverseSquared = 3,
        cdrEdgeMesa = 4,
        cdrEdgeGaussian = 5,
    }
}
