/*
 * How a copied envelope is applied: original, centered, stretched or fitted.
 */
namespace VGCore
{
    public enum cdrEnvelopeCopyMode
    {
        cdrEnvelopeUseOriginal = 0,
        cdrEnvelopeCenter = 1,
        cdrEnvelopeStretch = 2,
        cdrEnvelopeFit = 3,
    }
}
