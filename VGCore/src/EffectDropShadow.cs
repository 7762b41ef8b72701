/*
 * The EffectDropShadow coclass interface: IVGEffectDropShadow under the name that callers use, created as
 * EffectDropShadowClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(EffectDropShadowClass))]
    public interface EffectDropShadow : IVGEffectDropShadow
    {
    }
}
