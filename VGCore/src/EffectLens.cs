/*
 * The EffectLens coclass interface: IVGEffectLens under the name that callers use, created as
 * EffectLensClass.
 */
namespace VGCore
{
    using System.Runtime.InteropServices;

    [CoClass(typeof(EffectLensClass))]
    public interface EffectLens : IVGEffectLens
    {
    }
}
