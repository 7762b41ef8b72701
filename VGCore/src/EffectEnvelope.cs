/*
 * The EffectEnvelope coclass interface: IVGEffectEnvelope under the name that callers use, created as
 * EffectEnvelopeClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(EffectEnvelopeClass))]
    public interface EffectEnvelope : IVGEffectEnvelope
    {
    }
}
