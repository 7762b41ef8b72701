/*
 * The EffectInnerShadow coclass interface: IVGEffectInnerShadow under the name that callers use, created as
 * EffectInnerShadowClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(EffectInnerShadowClass))]
    public interface EffectInnerShadow : IVGEffectInnerShadow
    {
    }
}
