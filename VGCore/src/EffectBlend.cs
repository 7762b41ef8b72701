/*
 * The EffectBlend coclass interface: IVGEffectBlend under the name that callers use, created as
 * EffectBlendClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(EffectBlendClass))]
    public interface EffectBlend : IVGEffectBlend
    {
    }
}
